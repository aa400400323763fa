/*
 * Renders the pager row under a data table by handing one set of paging values to three child
 * components. The paging control gets the page index, page count and previous/next flags.
 * Page-size changes come back through a separate callback. The count display gets the record count
 * plus the same page index and total. The footer keeps no state of its own, so what it shows
 * changes only when the parent table passes it new parameter values after a page or size change.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TableFooter : ComponentBase
    {
        [Parameter]
        public int TotalRecordCount { get; set; }

        [Parameter]
        public int PageIndex { get; set; }

        [Parameter]
        public int TotalPages { get; set; }

        [Parameter]
        public bool HasPreviousPage { get; set; }

        [Parameter]
        public bool HasNextPage { get; set; }

        /// <summary>
        /// Raised by the paging control with an int page number; the footer only passes it through,
        /// so the parent must load that page and supply the new PageIndex.
        /// </summary>
        [Parameter]
        public EventCallback<int> OnPageChange { get; set; }

        /// <summary>
        /// Receives the raw ChangeEventArgs from the page-size control; the parent has to read the
        /// new size from its Value itself.
        /// </summary>
        [Parameter]
        public EventCallback<ChangeEventArgs> HandlePageSizeChange { get; set; }

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "datatable-pager datatable-paging-loaded");
            __builder.OpenComponent<TablePagingControl>(2);
            __builder.AddComponentParameter(3, "PageIndex", PageIndex);
            __builder.AddComponentParameter(4, "TotalPages", TotalPages);
            __builder.AddComponentParameter(5, "HasPreviousPage", HasPreviousPage);
            __builder.AddComponentParameter(6, "HasNextPage", HasNextPage);
            __builder.AddComponentParameter(7, "OnPageChange", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, OnPageChange));
            __builder.CloseComponent();
            __builder.AddMarkupContent(8, "\r\n\r\n    ");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "datatable-pager-info my-2 mb-sm-0 mr-7");
            __builder.OpenComponent<TablePageSizeControl>(11);
            __builder.AddComponentParameter(12, "OnChange", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.ChangeEventArgs>(this, HandlePageSizeChange));
            __builder.CloseComponent();
            __builder.AddMarkupContent(13, "\r\n        ");
            // Gets the same PageIndex and TotalPages as the paging control above, so the count
            // text and the pager buttons always come from one parameter set.
            __builder.OpenComponent<TablePageCountDisplay>(14);
            __builder.AddComponentParameter(15, "TotalRecordCount", TotalRecordCount);
            __builder.AddComponentParameter(16, "PageIndex", PageIndex);
            __builder.AddComponentParameter(17, "TotalPages", TotalPages);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
