/*
 * Renders a clickable table header cell whose label is Text followed by any ChildContent, inside a
 * span that can be fixed to a pixel width. Clicking anywhere in the cell raises OnClick with Key,
 * so the parent can tell which column was clicked; the cell itself keeps no sort state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TableHeaderSortable : _Base.TableHeaderBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "th");
            __builder.AddAttribute(1, "class", "datatable-cell datatable-cell-sort");
            __builder.AddAttribute(
                    2,
                    "onclick",
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                        this,
                        () => OnClick.InvokeAsync(Key)
                    )
                );
    
            __builder.OpenElement(3, "span");
            // A null WidthInPixels gives an empty style; 120 gives "width:120px;".
            __builder.AddAttribute(4, "style", $"{(WidthInPixels == null ? "" : $"width:{WidthInPixels.Value}px;")}");
            __builder.AddContent(5, Text);

            if (ChildContent != null)
                __builder.AddContent(6, ChildContent);

            __builder.CloseElement();
            __builder.CloseElement();
        }

        [Parameter] public EventCallback<string> OnClick { get; set; }
        [Parameter] public string? Key { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
    }

}
