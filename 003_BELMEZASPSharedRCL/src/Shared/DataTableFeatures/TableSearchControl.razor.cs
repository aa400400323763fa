/*
 * Renders a search box with a search icon beside it. The box's value is bound to a private field
 * through its change event, so the field updates when the browser fires change (on Enter or when
 * focus leaves), not on each keystroke. Only a click on the icon raises OnSearch with the field's
 * current value, so pressing Enter just stores the term without searching.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class TableSearchControl : ComponentBase
    {
        /// <summary>
        /// Starts null, so OnSearch receives null if the icon is clicked before the box has ever
        /// changed.
        /// </summary>
        private string _searchTerm;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "input-group");
            __builder.OpenElement(2, "input");
            __builder.AddAttribute(3, "type", "search");
            __builder.AddAttribute(4, "class", "form-control");
            __builder.AddAttribute(5, "placeholder", "Search...");
            __builder.AddAttribute(6, "aria-label", "Search input");
            __builder.AddAttribute(7, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(_searchTerm));
            __builder.AddAttribute(
                8,
                "onchange",
                Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(
                    this,
                    __value => _searchTerm = __value,
                    _searchTerm
                )
            );
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n    ");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "input-group-append");
            __builder.OpenElement(12, "span");
            // A span, not a button, carries the handler; it has no tabindex or key handler, so it
            // can only be clicked, not reached by keyboard.
            __builder.AddAttribute(
                13,
                "onclick",
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(
                    this,
                    Search
                )
            );
            __builder.AddAttribute(14, "class", "input-group-text");
            __builder.AddMarkupContent(15, "<span class=\"checkbox checkbox-inline checkbox-primary\"><i class=\"flaticon2-search-1 text-muted\"></i></span>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        private async Task Search()
        {
            await OnSearch.InvokeAsync(_searchTerm);
        }

        [Parameter] public EventCallback<string> OnSearch { get; set; }
    }
}
