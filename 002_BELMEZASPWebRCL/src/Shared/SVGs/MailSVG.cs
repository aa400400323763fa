namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class MailSVG : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// The envelope body is 20 by 14 starting at 2,5; the flap stroke meets in the middle at 12,13.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-primary\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><rect x=\"2\" y=\"5\" width=\"20\" height=\"14\" rx=\"2\" fill=\"#000000\" opacity=\"0.3\"></rect><path d=\"M3 7 L12 13 L21 7\" stroke=\"#000000\" stroke-width=\"2\" fill=\"none\"></path></g></svg></span>");
}
}
}
