/*
 * Renders the pay-bill menu entry through NavItem. It does not open anything itself: it passes the
 * account number, customer id and bill amount up to a parent callback. The entry is active only
 * when it is not disabled, both ids are non-empty and a bill with a positive amount is present. In
 * any other case it renders a disabled NavItem with the base class's unavailable message.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

/// <inheritdoc cref="PayBillNavItem.razor" />
public class PayBillNavItem : NavItemBase
{
    #region Parameters
    /// <summary>
    /// When true, the entry is disabled whatever the other parameters hold.
    /// </summary>
    [Parameter]
    public bool IsDisabled { get; set; }

    [Parameter]
    public string AccountNumber { get; set; }

    [Parameter]
    public string CustomerId { get; set; }

    [Parameter]
    public Bill Bill { get; set; }

    [Parameter]
    public EventCallback<PayBillModalCallbackArgs> HandleOpenPayBillModal { get; set; }

    #endregion Parameters
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Bill != null is tested before Bill.Amount, so the amount is never read from a null bill.
        // Example: an Amount of 0 or -12.50 fails the last test and gives the disabled entry, even
        // with both ids set.
        if (!IsDisabled && !string.IsNullOrEmpty(AccountNumber) && !string.IsNullOrEmpty(CustomerId) && Bill != null && Bill.Amount > decimal.Zero)
        {
            builder.OpenComponent<NavItem>(0);
            builder.AddComponentParameter(1, nameof(NavItem.Text), Text);
            builder.AddComponentParameter(2, nameof(NavItem.Icon), Icon);
            // The args are built at click time from the current properties, and only the amount is
            // copied out of the Bill, so the receiver gets these three values and never the Bill
            // itself.
            builder.AddComponentParameter(3, nameof(NavItem.HandleClick), EventCallback.Factory.Create(this, () => HandleOpenPayBillModal.InvokeAsync(new PayBillModalCallbackArgs
            {
                AccountNumber = AccountNumber,
                CustomerID = CustomerId,
                BillAmount = Bill.Amount
            })));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<NavItem>(4);
        builder.AddComponentParameter(5, nameof(NavItem.Text), Text);
        builder.AddComponentParameter(6, nameof(NavItem.Icon), Icon);
        builder.AddComponentParameter(7, nameof(NavItem.IsDisabled), true);
        builder.AddComponentParameter(8, nameof(NavItem.Tooltip), UnavailableMessage);
        builder.CloseComponent();
    }

    #endregion Rendering
}
