using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

/// <inheritdoc cref="DownloadReceiptNavItem.razor" />
public class DownloadReceiptNavItem : NavItemBase
{
    #region Private Properties

    private byte[] _receipt;

    #endregion Private Properties
    #region Lifecycle Methods

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        // The receipt is taken from each Payment passed in, so a list row that is handed another
        // record offers that record's receipt; a null Payment leaves the item disabled.
        _receipt = Payment?.Receipt;
    }

    #endregion Lifecycle Methods
    #region Parameters

    /// <summary>
    /// Gets or sets the name of the file associated with the current context.
    /// </summary>
    [Parameter]
    public string Filename { get; set; }

    /// <summary>
    /// Gets or sets the payment information associated with the current operation.
    /// </summary>
    [Parameter]
    public Payment Payment { get; set; }

    #endregion Parameters
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Enabled only with a non-empty filename and a receipt captured from the payment; an empty
        // byte array still counts as present.
        if (!string.IsNullOrEmpty(Filename) && _receipt != null)
        {
            builder.OpenComponent<NavItem>(0);
            builder.AddComponentParameter(1, nameof(NavItem.Text), Text);
            builder.AddComponentParameter(2, nameof(NavItem.Icon), Icon);
            // The click downloads the receipt bytes taken when the parameters were last set.
            builder.AddComponentParameter(3, nameof(NavItem.HandleClick), EventCallback.Factory.Create(this, () => HandleDownloadFile(_receipt, Filename)));
            builder.AddComponentParameter(4, nameof(NavItem.Tooltip), Filename);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<NavItem>(5);
        builder.AddComponentParameter(6, nameof(NavItem.Text), Text);
        builder.AddComponentParameter(7, nameof(NavItem.Icon), Icon);
        builder.AddComponentParameter(8, nameof(NavItem.IsDisabled), true);
        builder.AddComponentParameter(9, nameof(NavItem.Tooltip), UnavailableMessage);
        builder.CloseComponent();
    }

    #endregion Rendering
}
