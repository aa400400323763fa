namespace BELMEZA.SP.Web.RCL.Shared.SVGs{public class LikeSVG : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// The thumb's narrow bar from x 3 to 7 is drawn lighter at 0.3 opacity; the hand shape is solid.
__builder.AddMarkupContent(0, "<span class=\"svg-icon svg-icon-md svg-icon-success\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\" fill=\"none\"></rect><path d=\"M3 11 H7 V21 H3 Z\" fill=\"#000000\" opacity=\"0.3\"></path><path d=\"M9 11 L13 3 C14.5 3 15 4 15 5 L14.5 9 H20 C21 9 21.5 10 21.2 11 L19 19.5 C18.8 20.4 18 21 17 21 H9 Z\" fill=\"#000000\"></path></g></svg></span>");
}
}
}
