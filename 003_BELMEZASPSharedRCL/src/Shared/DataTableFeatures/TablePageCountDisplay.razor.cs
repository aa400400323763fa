/*
 * Renders one focusable summary line from three values the parent supplies, doing no arithmetic of
 * its own.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TablePageCountDisplay : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "span");
            __builder.AddAttribute(1, "class", "datatable-pager-detail");
            __builder.AddAttribute(2, "style", "font-size:inherit;");
            __builder.AddAttribute(3, "aria-label", "Page display summary");
            __builder.AddAttribute(4, "tabindex", "0");
            // PageIndex 2, TotalPages 5 and TotalRecordCount 23 render "Showing page 2 of 5 (23
            // records)"; all three are 0 when unset.
            __builder.AddContent(5, $"Showing page {PageIndex} of {TotalPages} ({TotalRecordCount} records)");
            __builder.CloseElement();
        }
        [Parameter] public int TotalRecordCount { get; set; }
        [Parameter] public int PageIndex { get; set; }
        [Parameter] public int TotalPages { get; set; }
    }

}
