/*
 * Renders the arrow icon span for wizard navigation buttons; it shows the right arrow component by
 * default and the left arrow when IsRightArrowIcon is set to false.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.RCL.Wizard.SVGs;

namespace BELMEZA.SP.Shared.RCL.Wizard
{
    public class WizardButtonIcon : ComponentBase
    {
        [Parameter]
        public bool IsRightArrowIcon { get; set; } = true;

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "span");
            __builder.AddAttribute(1, "class", "svg-icon svg-icon-md mr-2");
            // Each branch has its own sequence number, so a change of direction makes the renderer
            // replace one arrow component with the other.
            if (IsRightArrowIcon)
            {
                __builder.OpenComponent<WizardButtonRightArrow>(2);
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenComponent<WizardButtonLeftArrow>(3);
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }
    }
}
