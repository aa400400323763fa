namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class CircleNumberOne : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// The text's y is its baseline, so 16.5 rather than 12 lowers the 12-unit digit to sit near the
// circle's centre.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-primary\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><circle cx=\"12\" cy=\"12\" r=\"10\" fill=\"#000000\" opacity=\"0.3\"></circle><text x=\"12\" y=\"16.5\" text-anchor=\"middle\" font-size=\"12\" font-weight=\"bold\" fill=\"#000000\">1</text></g></svg></span>");
}
}
}
