/*
 * Renders a pager list for a table: first and previous arrows, a window of numbered page links,
 * then next and last arrows. Page numbers are 1-based, and every clickable entry raises
 * OnPageChange with its target page. The control keeps no state, so the parent must update
 * PageIndex and re-render for the highlight to move. First and Last compare PageIndex with 1 and
 * TotalPages, while Previous and Next follow the HasPreviousPage and HasNextPage flags, so the
 * parent keeps those flags consistent with PageIndex. Disabled entries are static markup with no
 * handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TablePagingControl : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, "class", "datatable-pager-nav my-2 mb-sm-0");
            // On page 1 the First arrow is plain markup with no onclick, so it cannot fire; on any
            // other page it jumps to page 1.
            if (PageIndex == 1)
            {
                __builder.AddMarkupContent(2, "<li><a title=\"First\" class=\"datatable-pager-link datatable-pager-link-first datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"Go to first page\"><i class=\"flaticon2-fast-back\"></i></a></li>");
            }
            else
            {
                __builder.OpenElement(3, "li");
                __builder.OpenElement(4, "a");
                __builder.AddAttribute(5, "tabindex", "0");
                __builder.AddAttribute(6, "title", "First");
                __builder.AddAttribute(7, "class", "datatable-pager-link datatable-pager-link-first");
                __builder.AddAttribute(8, "aria-label", "Go to first page");
                __builder.AddAttribute(
                    9,
                    "onclick",
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                        this,
                        () => OnPageChange.InvokeAsync(1)
                    )
                );
                __builder.AddMarkupContent(10, "<i class=\"flaticon2-fast-back\"></i>");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Previous is chosen by HasPreviousPage alone; when enabled it raises PageIndex - 1 (5
            // gives 4), and the result is not range-checked here.
            if (HasPreviousPage)
            {
                __builder.OpenElement(11, "li");
                __builder.OpenElement(12, "a");
                __builder.AddAttribute(13, "tabindex", "0");
                __builder.AddAttribute(14, "title", "Previous");
                __builder.AddAttribute(15, "class", "datatable-pager-link datatable-pager-link-prev");
                __builder.AddAttribute(16, "aria-label", "Go to Previous page");
                __builder.AddAttribute(
                    17,
                    "onclick",
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                        this,
                        () => OnPageChange.InvokeAsync(PageIndex - 1)
                    )
                );
                __builder.AddMarkupContent(18, "<i class=\"flaticon2-back\"></i>");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                //disabled
                __builder.AddMarkupContent(19, "<li><a title=\"Previous\" class=\"datatable-pager-link datatable-pager-link-prev datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"Go to Previous page\"><i class=\"flaticon2-back\"></i></a></li>");
            }

            // The numbered window appears only for more than one page; with TotalPages of 1 or
            // less, only the four arrows are rendered. For TotalPages 10 the list reads, by
            // PageIndex: 1 gives [1] 2 3 … 10, 4 gives 1 2 3 [4] 5 6 … 10, 6 gives 1 … 4 5 [6] 7 8
            // … 10, and 10 gives 1 … 8 9 [10].
            if (TotalPages > 1)
            {
                __builder.AddMarkupContent(21, "<li style=\"display: none;\"><input type=\"text\" class=\"datatable-pager-input form-control\" title=\"Page number\"></li>\r\n        ");
                // Page 1 is always rendered: as the active entry on page 1, as a link to it on any
                // other page.
                if (PageIndex == 1)
                {
                    // The active page 1 has no onclick and no tabindex, unlike the active entry
                    // drawn for later pages.
                    __builder.AddMarkupContent(22, "<li style><a class=\"datatable-pager-link datatable-pager-link-number datatable-pager-link-active\" aria-label=\"Go to page\">1</a></li>");
                }
                else
                {
                    __builder.OpenElement(63, "li");
                    __builder.OpenElement(64, "a");
                    __builder.AddAttribute(65, "tabindex", "0");
                    __builder.AddAttribute(66, "class", "datatable-pager-link datatable-pager-link-number");
                    __builder.AddAttribute(67, "aria-label", "Go to page");
                    __builder.AddAttribute(
                        68,
                        "onclick",
                        Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                            this,
                            () => OnPageChange.InvokeAsync(1)
                        )
                    );
                    __builder.AddContent(69, 1);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // A leading ellipsis appears when PageIndex > 4, that is, when page 2 falls
                // outside the two-page window before the current one; at PageIndex 4 the window
                // already reaches page 2, so there is no gap.
                if (PageIndex > 4)
                {
                    // Ellipsis entries carry no onclick, so they only mark skipped pages.
                    __builder.AddMarkupContent(20, "<li><a class=\"datatable-pager-link datatable-pager-link-prev datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"More pages\">...</a></li>");
                }

                // Up to two pages before the current one; the i > 1 test drops page 1, already
                // rendered above, so PageIndex 3 yields only page 2.
                if (PageIndex >= 3)
                {
                    for (int i = PageIndex - 2; i <= PageIndex - 1; i++)
                    {
                        if (i > 1)
                        {
                            // Copy of i for the lambda: a for loop shares one i across iterations,
                            // so capturing it directly would make every link raise the value i
                            // holds after the loop, which is PageIndex, instead of its own page.
                            var pageNumber = i;

                            __builder.OpenElement(23, "li");
                            __builder.OpenElement(24, "a");
                            __builder.AddAttribute(25, "tabindex", "0");
                            __builder.AddAttribute(26, "class", "datatable-pager-link datatable-pager-link-number");
                            __builder.AddAttribute(27, "aria-label", "Go to page");
                            __builder.AddAttribute(
                                28,
                                "onclick",
                                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                                    this,
                                    () => OnPageChange.InvokeAsync(pageNumber)
                                )
                            );
                            __builder.AddContent(29, i);
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                    }
                }
                //the active paged item
                if (PageIndex > 1)
                {
                    // The current page is drawn as active but stays clickable; it raises PageIndex
                    // again, so the parent reloads the same page. On page 1 the active entry is
                    // the one rendered above instead.
                    __builder.OpenElement(30, "li");
                    __builder.OpenElement(31, "a");
                    __builder.AddAttribute(32, "tabindex", "0");
                    __builder.AddAttribute(33, "class", "datatable-pager-link datatable-pager-link-number datatable-pager-link-active");
                    __builder.AddAttribute(34, "aria-label", "Go to page");
                    __builder.AddAttribute(
                        35,
                        "onclick",
                        Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                            this,
                            () => OnPageChange.InvokeAsync(PageIndex)
                        )
                    );
                    __builder.AddContent(36, PageIndex);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                if (PageIndex < TotalPages)
                {
                    // Up to two pages after the current one, stopping before TotalPages because
                    // the last page has its own entry below; PageIndex 8 of 10 yields only 9.
                    for (int i = PageIndex + 1; i <= PageIndex + 2; i++)
                    {
                        if (i < TotalPages)
                        {
                            // Same per-iteration copy as above; without it every link here would
                            // raise PageIndex + 3.
                            var pageNumber = i;
                            __builder.OpenElement(37, "li");
                            __builder.OpenElement(38, "a");
                            __builder.AddAttribute(39, "tabindex", "0");
                            __builder.AddAttribute(40, "class", "datatable-pager-link datatable-pager-link-number");
                            __builder.AddAttribute(41, "aria-label", "Go to page");
                            __builder.AddAttribute(
                                42,
                                "onclick",
                                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                                    this,
                                    () => OnPageChange.InvokeAsync(pageNumber)
                                )
                            );
                            __builder.AddContent(43, i);
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                    }
                }

                // A trailing ellipsis appears when PageIndex < TotalPages - 3, that is, when page
                // TotalPages - 1 lies beyond the window. For 10 pages it shows up to PageIndex 6,
                // where 9 is hidden, and not from 7 on, where the window 8, 9 meets 10.
                if (PageIndex < TotalPages - 3)
                {
                    __builder.AddMarkupContent(44, "<li><a class=\"datatable-pager-link datatable-pager-link-prev datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"More pages\">...</a></li>");
                }

                // The last page closes the list whenever it is not the current one.
                if (PageIndex < TotalPages)
                {
                    // Raises TotalPages, the same target as the Last arrow.
                    __builder.OpenElement(70, "li");
                    __builder.OpenElement(71, "a");
                    __builder.AddAttribute(72, "tabindex", "0");
                    __builder.AddAttribute(73, "class", "datatable-pager-link datatable-pager-link-number");
                    __builder.AddAttribute(74, "aria-label", "Go to page");
                    __builder.AddAttribute(
                        75,
                        "onclick",
                        Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                            this,
                            () => OnPageChange.InvokeAsync(TotalPages)
                        )
                    );
                    __builder.AddContent(76, TotalPages);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }

            // Next follows HasNextPage alone and raises PageIndex + 1; TotalPages is not
            // consulted.
            if (HasNextPage)
            {
                __builder.OpenElement(45, "li");
                __builder.OpenElement(46, "a");
                __builder.AddAttribute(47, "tabindex", "0");
                __builder.AddAttribute(48, "title", "Next");
                __builder.AddAttribute(49, "class", "datatable-pager-link datatable-pager-link-next");
                __builder.AddAttribute(50, "aria-label", "Go to next page");
                __builder.AddAttribute(
                    51,
                    "onclick",
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                        this,
                        () => OnPageChange.InvokeAsync(PageIndex + 1)
                    )
                );
                __builder.AddMarkupContent(52, "<i class=\"flaticon2-next\"></i>");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                //disabled
                __builder.AddMarkupContent(53, "<li><a title=\"Next\" class=\"datatable-pager-link datatable-pager-link-next datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"Go to next page\"><i class=\"flaticon2-next\"></i></a></li>");
            }

            // Last is disabled only when PageIndex equals TotalPages; any other value keeps the
            // link to TotalPages.
            if (PageIndex == TotalPages)
            {
                __builder.AddMarkupContent(54, "<li><a title=\"Last\" class=\"datatable-pager-link datatable-pager-link-last datatable-pager-link-disabled\" disabled=\"disabled\" aria-label=\"Go to last page\"><i class=\"flaticon2-fast-next\"></i></a></li>");
            }
            else
            {
                __builder.OpenElement(55, "li");
                __builder.OpenElement(56, "a");
                __builder.AddAttribute(57, "tabindex", "0");
                __builder.AddAttribute(58, "title", "Last");
                __builder.AddAttribute(59, "class", "datatable-pager-link datatable-pager-link-last");
                __builder.AddAttribute(60, "aria-label", "Go to last page");
                __builder.AddAttribute(
                    61,
                    "onclick",
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                        this,
                        () => OnPageChange.InvokeAsync(TotalPages)
                    )
                );
                __builder.AddMarkupContent(62, "<i class=\"flaticon2-fast-next\"></i>");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();

        }

        /// <summary>
        /// The 1-based current page; the comparisons with 1 and TotalPages assume it lies in
        /// 1..TotalPages.
        /// </summary>
        [Parameter] public int PageIndex { get; set; }
        /// <summary>
        /// Count of pages; a value of 1 or less hides the numbered window.
        /// </summary>
        [Parameter] public int TotalPages { get; set; }
        /// <summary>
        /// Enables the Previous arrow; set by the parent, not derived from PageIndex.
        /// </summary>
        [Parameter] public bool HasPreviousPage { get; set; }
        /// <summary>
        /// Enables the Next arrow; set by the parent, not derived from PageIndex or TotalPages.
        /// </summary>
        [Parameter] public bool HasNextPage { get; set; }
        /// <summary>
        /// Receives the 1-based target page of any clicked entry; the control does not change
        /// PageIndex itself.
        /// </summary>
        [Parameter] public EventCallback<int> OnPageChange { get; set; }
    }

}
