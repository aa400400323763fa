namespace BELMEZA.SP.Shared.RCL.Wizard.SVGs{public class WizardButtonLeftArrow : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// A left-pointing arrow drawn as a stroked path in a 24 by 24 box; the enclosing svg-icon span
// sizes it.
__builder.AddMarkupContent(0, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><path d=\"M19 12H5M11 6L5 12L11 18\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"2\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></svg>");
}
}
}
