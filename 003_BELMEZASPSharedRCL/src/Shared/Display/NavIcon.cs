/*
 * Renders a navigation icon as an i element inside a navi-icon span, taking its classes from Icon
 * and adding a dark text class only when the item is not disabled.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.Display
{
    public class NavIcon : ComponentBase
    {
        [Parameter]
        public string? Icon { get; set; }

        [Parameter]
        public bool IsDisabled { get; set; } = false;

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "span");
            __builder.AddAttribute(1, "class", "navi-icon");
            if (IsDisabled)
            {
                __builder.OpenElement(2, "i");
                __builder.AddAttribute(3, "class", Icon ?? "");
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(4, "i");
                // String concatenation treats a null Icon as empty, so an enabled item with no
                // Icon still gets the class " text-dark-75", with a leading space.
                __builder.AddAttribute(5, "class", Icon + " text-dark-75");
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
