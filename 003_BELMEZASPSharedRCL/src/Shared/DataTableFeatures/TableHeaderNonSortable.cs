/*
 * Renders a plain table header cell with no sort handling, showing the Text inherited from
 * TableHeaderBase and an optional pixel width on the inner span.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TableHeaderNonSortable : TableHeaderBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "th");
            __builder.AddAttribute(1, "class", "datatable-cell");
            __builder.OpenElement(2, "span");
            // A null width gives an empty style attribute; a width of 120 gives width:120px;.
            __builder.AddAttribute(3, "style",
                WidthInPixels == null
                    ? ""
                    : $"width:{WidthInPixels}px;");
            __builder.AddContent(4, Text);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
