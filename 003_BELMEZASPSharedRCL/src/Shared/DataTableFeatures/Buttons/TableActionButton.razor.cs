/*
 * Renders a small icon-only table action button as an anchor, with Text as its tooltip and Icon
 * passed to NavIcon. When IsDisabled is true, no click handler is attached, the cursor shows
 * not-allowed and NavIcon also gets IsDisabled. Otherwise a click raises HandleClick on the owning
 * component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.Buttons
{
    public class TableActionButton : _Base.TableActionButtonBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The two branches use separate sequence numbers, so toggling IsDisabled replaces the
            // anchor rather than editing it. The href "javascript:;" keeps the anchor from
            // navigating in both cases.
            if (IsDisabled)
            {
                __builder.OpenElement(0, "a");
                __builder.AddAttribute(1, "href", "javascript:;");
                __builder.AddAttribute(2, "class", "btn btn-sm btn-light btn-text-primary btn-icon mr-1");
                __builder.AddAttribute(3, "style", "cursor:not-allowed;");
                __builder.AddAttribute(4, "title", Text);
                __builder.OpenComponent<BELMEZA.SP.Shared.RCL.Shared.Display.NavIcon>(5);
                __builder.AddComponentParameter(6, "Icon", Icon);
                __builder.AddComponentParameter(7, "IsDisabled", true);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(8, "a");
                __builder.AddAttribute(9, "href", "javascript:;");
                __builder.AddAttribute(10, "class", "btn btn-sm btn-light btn-text-primary btn-icon mr-1");
                __builder.AddAttribute(11, "title", Text);
                __builder.AddAttribute(12, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleClick));
                __builder.OpenComponent<BELMEZA.SP.Shared.RCL.Shared.Display.NavIcon>(13);
                __builder.AddComponentParameter(14, "Icon", Icon);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Defaults to false, so a button is active unless the parent disables it.
        /// </summary>
        [Parameter] public bool IsDisabled { get; set; }
        /// <summary>
        /// Never invoked while IsDisabled is true, because that branch attaches no onclick; an
        /// unset callback does nothing when clicked.
        /// </summary>
        [Parameter] public EventCallback HandleClick { get; set; }
    }

}
