namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class ApplicationsSVG : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// Fixed markup with no parameters. The lighter sheet sits at 0.3 opacity behind three lines, the
// last one 3 units shorter.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-primary\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><rect x=\"4\" y=\"3\" width=\"16\" height=\"18\" rx=\"2\" fill=\"#000000\" opacity=\"0.3\"></rect><path d=\"M8 8 H16 M8 12 H16 M8 16 H13\" stroke=\"#000000\" stroke-width=\"2\"></path></g></svg></span>");
}
}
}
