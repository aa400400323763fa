namespace BELMEZA.SP.Shared.RCL.Wizard.SVGs{public class WizardButtonRightArrow : global::Microsoft.AspNetCore.Components.ComponentBase{protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
// The mirror image of WizardButtonLeftArrow.
__builder.AddMarkupContent(0, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><path d=\"M5 12H19M13 6L19 12L13 18\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"2\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></svg>");
}
}
}
