namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class QuestionMarkCircleSVG : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// The curve ends at y 14 and the dot is centred at 17.5 with radius 1.2, leaving a gap between
// them.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-warning\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><circle cx=\"12\" cy=\"12\" r=\"10\" fill=\"#000000\" opacity=\"0.3\"></circle><path d=\"M9 9.5 C9 7.5 10.5 6.5 12 6.5 C13.5 6.5 15 7.5 15 9.2 C15 11.5 12 11.5 12 14\" stroke=\"#000000\" stroke-width=\"2\" fill=\"none\"></path><circle cx=\"12\" cy=\"17.5\" r=\"1.2\" fill=\"#000000\"></circle></g></svg></span>");
}
}
}
