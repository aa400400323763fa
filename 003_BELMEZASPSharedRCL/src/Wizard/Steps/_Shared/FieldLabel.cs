/*
 * Renders a form field label with the given text and, when IsRequiredField is true, adds a red
 * asterisk after the label element as its sibling.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Wizard.Steps._Shared
{
    public class FieldLabel : ComponentBase
    {
        /// <summary>
        /// Declared non-null but given no real default, so the parent must set it or the label
        /// renders with no text.
        /// </summary>
        [Parameter]
        public string Label { get; set; } = null!;

        [Parameter]
        public bool IsRequiredField { get; set; }

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "label");
            __builder.AddAttribute(1, "class", "font-size-h6 font-weight-bolder text-dark");
            __builder.AddContent(2, Label);
            __builder.CloseElement();
            if (IsRequiredField)
            {
                __builder.AddMarkupContent(3, "<span class=\"text-danger font-size-h4 ml-2\">*</span>");
            }
        }
    }
}
