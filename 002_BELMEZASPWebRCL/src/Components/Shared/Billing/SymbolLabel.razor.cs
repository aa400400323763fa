/*
 * Renders a fixed white file-invoice icon inside a symbol-label div, with no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Billing
{
    public class SymbolLabel : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"symbol-label\"><i class=\"la la-file-invoice-dollar icon-lg text-white\"></i></div>");
        }
    }
}
