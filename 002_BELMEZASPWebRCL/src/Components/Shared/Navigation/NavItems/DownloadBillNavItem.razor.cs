/*
 * Renders a menu entry that downloads a bill's file and leaves the markup to NavItem. When both a
 * filename and a bill are supplied, a click passes Bill.Image and the filename to the inherited
 * HandleDownloadFile. Otherwise the entry is drawn disabled, with the inherited unavailable
 * message as its tooltip.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

/// <inheritdoc cref="DownloadBillNavItem.razor" />
public class DownloadBillNavItem : NavItemBase
{
    #region Parameters

    /// <summary>
    /// Gets or sets the name of the file associated with the current context.
    /// </summary>
    [Parameter]
    public string Filename { get; set; }

    /// <summary>
    /// Gets or sets the bill associated with the current operation.
    /// </summary>
    [Parameter]
    public Bill Bill { get; set; }

    #endregion Parameters
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null or empty Filename, or a null Bill, falls through to the disabled branch below.
        if (!string.IsNullOrEmpty(Filename) && Bill != null)
        {
            builder.OpenComponent<NavItem>(0);
            builder.AddComponentParameter(1, nameof(NavItem.Text), Text);
            builder.AddComponentParameter(2, nameof(NavItem.Icon), Icon);
            // The lambda reads Bill and Filename when the click fires, so it uses the parameter
            // values current at that moment, not the ones from this render.
            builder.AddComponentParameter(3, nameof(NavItem.HandleClick), EventCallback.Factory.Create(this, () => HandleDownloadFile(Bill.Image, Filename)));
            builder.AddComponentParameter(4, nameof(NavItem.Tooltip), Filename);
            builder.CloseComponent();
            return;
        }

        // Its sequence numbers differ from the enabled branch, so the renderer treats the two
        // NavItems as separate when the conditions change.
        builder.OpenComponent<NavItem>(5);
        builder.AddComponentParameter(6, nameof(NavItem.Text), Text);
        builder.AddComponentParameter(7, nameof(NavItem.Icon), Icon);
        builder.AddComponentParameter(8, nameof(NavItem.IsDisabled), true);
        builder.AddComponentParameter(9, nameof(NavItem.Tooltip), UnavailableMessage);
        builder.CloseComponent();
    }

    #endregion Rendering
}
