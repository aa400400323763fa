namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class AngleDoubleRightSVG : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// Static markup at sequence 0 makes the output the same on every render. The second chevron is the
// first moved 6 units right.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-primary\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><path d=\"M6 6 L12 12 L6 18 M12 6 L18 12 L12 18\" stroke=\"#000000\" stroke-width=\"2\" fill=\"none\"></path></g></svg></span>");
}
}
}
