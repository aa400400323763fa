/*
 * Renders a fixed-position alert box with a heading that shows the required Message text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Shared.Alerts
{
    public class CenteredContainerAlert : ComponentBase
    {
        [Parameter]
        public required string Message { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Sequence numbers 0 to 7 are constant literals, which Blazor uses to match elements
            // between renders.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "alert alert-custom alert-white alert-shadow fade show centered-container");
            __builder.AddAttribute(2, "role", "alert");
            __builder.AddAttribute(3, "style", "position:fixed;");
            __builder.OpenElement(4,"h2");
            __builder.AddAttribute(5, "class", "alert-text text-center");
            // A tabindex of 0 places the heading in the keyboard tab order.
            __builder.AddAttribute(6,"tabindex","0");
            __builder.AddContent(7, Message);
            // Closes the h2 first and then the outer div, matching the order in which they were
            // opened.
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
