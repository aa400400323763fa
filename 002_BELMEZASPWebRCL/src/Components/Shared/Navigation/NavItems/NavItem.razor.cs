/*
 * Renders one li menu entry holding a link with an icon and a text label; the download and
 * pay-bill items delegate to it. IsDisabled picks one of two branches. The disabled branch has no
 * click handler, shows a not-allowed cursor and greys the icon and text, while the enabled branch
 * forwards clicks to HandleClick. Text and Icon come from the shared base class, and Tooltip fills
 * the title attribute in both branches.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;
using BELMEZA.SP.Shared.RCL.Shared.Display;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

/// <inheritdoc cref="NavItem.razor" />
public class NavItem : NavItemBase
{
    #region Parameters

    /// <summary>
    /// Gets or sets a value indicating whether the component is disabled.
    /// </summary>
    [Parameter]
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Gets or sets the tooltip text displayed when hovering over the component.
    /// </summary>
    [Parameter]
    public string Tooltip { get; set; }

    /// <summary>
    /// Gets or sets the callback invoked when the associated element is clicked.
    /// </summary>
    [Parameter]
    public EventCallback HandleClick { get; set; }

    #endregion Parameters
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", "navi-item");

        // Each branch has its own range of sequence numbers, so toggling IsDisabled replaces the
        // anchor rather than patching its attributes in place.
        if (IsDisabled)
        {
            builder.OpenElement(2, "a");
            // The javascript:; href keeps the anchor rendered as a focusable link without
            // navigating anywhere.
            builder.AddAttribute(3, "href", "javascript:;");
            builder.AddAttribute(4, "class", "navi-link");
            builder.AddAttribute(5, "style", "cursor:not-allowed;");
            // A null Tooltip drops the title attribute, since Blazor omits attributes whose value
            // is null.
            builder.AddAttribute(6, "title", Tooltip);
            builder.OpenComponent<NavIcon>(7);
            builder.AddComponentParameter(8, "Icon", Icon);
            // Only this branch passes IsDisabled to the icon; the enabled branch leaves NavIcon at
            // its own default.
            builder.AddComponentParameter(9, "IsDisabled", true);
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\r\n            ");
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "navi-text");
            builder.AddAttribute(13, "style", "color:#B5B5C3");
            builder.AddContent(14, Text);
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(15, "a");
            builder.AddAttribute(16, "href", "javascript:;");
            builder.AddAttribute(17, "class", "navi-link");
            // The parameterless HandleClick is wrapped to accept onclick's MouseEventArgs; with no
            // callback assigned, a click has no effect.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
            builder.AddAttribute(19, "title", Tooltip);
            builder.OpenComponent<NavIcon>(20);
            builder.AddComponentParameter(21, "Icon", Icon);
            builder.CloseComponent();
            builder.AddMarkupContent(22, "\r\n            ");
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "navi-text");
            builder.AddContent(25, Text);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Closes the li opened before the branch, so both paths leave a balanced tree.
        builder.CloseElement();
    }

    #endregion Rendering
}
