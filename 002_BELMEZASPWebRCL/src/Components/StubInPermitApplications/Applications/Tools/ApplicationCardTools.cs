/*
 * Renders the action controls for one application. In table mode it first adds inline View and Pay
 * Bill buttons. In every mode it adds a more-actions anchor and a dropdown with View, Download
 * Record Summary, Download Bill, Pay Bill, Download Receipt and Delete. Clicks only invoke
 * callback parameters: View and record summary send the application Id, and Delete sends the whole
 * record. The Pay Bill controls receive HandleOpenPayBillModal along with account, customer and
 * bill data, and both are disabled when the payment status is Paid_In_Full or Processing.
 */
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Shared.DataTableFeatures.Buttons;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications.Tools;

public class ApplicationCardTools : Components.Shared.Tools._Base.RecordCardToolsBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "dropup dropdown-inline");
        // Only table view gets the inline buttons; the card layout relies on the dropdown alone.
        // As a result, View and Pay Bill appear twice in table view.
        if (IsTableView) {
            __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.Buttons.TableActionButton>(2);
            __builder.AddComponentParameter(3, "Text", "View");
            __builder.AddComponentParameter(4, "Icon", "la la-file-alt");
            // Sends only the Id; the summary handler gets no other data from here.
            __builder.AddComponentParameter(5, "HandleClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => {
                return HandleOpenStubInPermitApplicationSummaryModal.InvokeAsync(StubInPermitApplication.Id);
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n        ");
            __builder.OpenComponent<PayBillActionButton>(7);
            __builder.AddComponentParameter(8, "Text", "Pay Bill");
            __builder.AddComponentParameter(9, "Icon", "la la-usd");
            // Disabled for Paid_In_Full or Processing and enabled for any other status. The same
            // test is repeated for the dropdown item, so the two must change together.
            __builder.AddComponentParameter(10, "IsDisabled", (StubInPermitApplication.PaymentStatus == global::BELMEZA.SP.Shared.Enums.PaymentStatus.Paid_In_Full || StubInPermitApplication.PaymentStatus == global::BELMEZA.SP.Shared.Enums.PaymentStatus.Processing));
            __builder.AddComponentParameter(11, "HandleOpenPayBillModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Components.Shared.Modals.CallbackArgs.PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
            // This class never builds a PayBillModalCallbackArgs. The account number, customer id
            // and bill go to the button alongside the callback.
            __builder.AddComponentParameter(12, "AccountNumber", StubInPermitApplication.AccountNumber);
            __builder.AddComponentParameter(13, "CustomerId", StubInPermitApplication.CustomerId);
            __builder.AddComponentParameter(14, "Bill", StubInPermitApplication.Bill);
            __builder.CloseComponent();
        }
        // The dropdown opens through the Bootstrap data-toggle and aria attributes rather than
        // through Blazor, so this anchor has no onclick.
        __builder.OpenElement(15, "a");
        __builder.AddAttribute(16, "href", "javascript:;");
        __builder.AddAttribute(17, "class", "btn btn-clean btn-sm btn-icon");
        __builder.AddAttribute(18, "data-toggle", "dropdown");
        __builder.AddAttribute(19, "aria-haspopup", "true");
        __builder.AddAttribute(20, "aria-expanded", "false");
        __builder.OpenElement(21, "i");
        // The leading space in " icon-2x" is needed. Card view gets "ki ki-bold-more-hor icon-2x",
        // and table view gets the plain class.
        __builder.AddAttribute(22, "class", "ki ki-bold-more-hor" + (IsTableView ? "" : " icon-2x"));
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(23, "\r\n    ");
        __builder.OpenElement(24, "div");
        __builder.AddAttribute(25, "class", "dropdown-menu dropdown-menu-md dropdown-menu-right");
        __builder.OpenElement(26, "ul");
        __builder.AddAttribute(27, "class", "navi flex-column navi-hover py-5");
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems.NavItem>(28);
        __builder.AddComponentParameter(29, "Text", "View");
        __builder.AddComponentParameter(30, "Icon", "la la-file-alt");
        // Same action as the inline View button, offered in both layouts.
        __builder.AddComponentParameter(31, "HandleClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => {
            return HandleOpenStubInPermitApplicationSummaryModal.InvokeAsync(StubInPermitApplication.Id);
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(32, "\r\n            ");
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems.NavItem>(33);
        __builder.AddComponentParameter(34, "Text", "Download Record Summary");
        __builder.AddComponentParameter(35, "Icon", "la la-download");
        __builder.AddComponentParameter(36, "HandleClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => {
            return HandleDownloadStubInPermitApplicationRecordSummary.InvokeAsync(StubInPermitApplication.Id);
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(37, "\r\n            <li class=\"dropdown-divider\"></li>\r\n            ");
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems.DownloadBillNavItem>(38);
        __builder.AddComponentParameter(39, "Text", "Download Bill");
        __builder.AddComponentParameter(40, "Icon", "la la-file-invoice-dollar");
        // The bill filename comes from BillingUtil with the fixed application type, file type Bill
        // and a null third argument. The item also receives the record's Bill.
        __builder.AddComponentParameter(41, "Filename", BillingUtil.GetDownloadFilename(global::BELMEZA.SP.Shared.Enums.ApplicationType.StubInPermitApplication, global::BELMEZA.SP.Shared.Enums.DownloadFileType.Bill, null));
        __builder.AddComponentParameter(42, "Bill", StubInPermitApplication.Bill);
        __builder.CloseComponent();
        __builder.AddMarkupContent(43, "\r\n            ");
        __builder.OpenComponent<Components.Shared.Navigation.NavItems.PayBillNavItem>(44);
        __builder.AddComponentParameter(45, "Text", "Pay Bill");
        __builder.AddComponentParameter(46, "Icon", "la la-usd");
        // Same disabling rule as the inline Pay Bill button.
        __builder.AddComponentParameter(47, "IsDisabled", (StubInPermitApplication.PaymentStatus == global::BELMEZA.SP.Shared.Enums.PaymentStatus.Paid_In_Full || StubInPermitApplication.PaymentStatus == global::BELMEZA.SP.Shared.Enums.PaymentStatus.Processing));
        __builder.AddComponentParameter(48, "HandleOpenPayBillModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Components.Shared.Modals.CallbackArgs.PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
        __builder.AddComponentParameter(49, "AccountNumber", StubInPermitApplication.AccountNumber);
        __builder.AddComponentParameter(50, "CustomerId", StubInPermitApplication.CustomerId);
        __builder.AddComponentParameter(51, "Bill", StubInPermitApplication.Bill);
        __builder.CloseComponent();
        __builder.AddMarkupContent(52, "\r\n            ");
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems.DownloadReceiptNavItem>(53);
        __builder.AddComponentParameter(54, "Text", "Download Receipt");
        __builder.AddComponentParameter(55, "Icon", "la la-file-invoice-dollar");
        // Same filename call with file type Receipt; this item gets the Payment rather than the
        // Bill.
        __builder.AddComponentParameter(56, "Filename", BillingUtil.GetDownloadFilename(global::BELMEZA.SP.Shared.Enums.ApplicationType.StubInPermitApplication, global::BELMEZA.SP.Shared.Enums.DownloadFileType.Receipt, null));
        __builder.AddComponentParameter(57, "Payment", StubInPermitApplication.Payment);
        __builder.CloseComponent();
        __builder.AddMarkupContent(58, "\r\n            \r\n            <li class=\"dropdown-divider\"></li>\r\n            ");
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems.NavItem>(59);
        __builder.AddComponentParameter(60, "Text", "Delete");
        __builder.AddComponentParameter(61, "Icon", "la la-trash");
        // Sends the whole record and deletes nothing itself; any confirmation step belongs to the
        // handler.
        __builder.AddComponentParameter(62, "HandleClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => {
            return HandleOpenStubInPermitApplicationDeletionConfirmationModal.InvokeAsync(StubInPermitApplication);
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
    /// <summary>
    /// Defaults to false, which gives the card layout with the larger icon and no inline buttons.
    /// </summary>
    [Parameter]
    public bool IsTableView { get; set; }

    /// <summary>
    /// Must be set before rendering, because the dropdown reads its PaymentStatus, Bill and Payment
    /// on every render; a null value would throw.
    /// </summary>
    [Parameter]
    public StubInPermitApplication StubInPermitApplication { get; set; }

    /// <summary>
    /// An unset EventCallback does nothing when invoked, so a missing handler leaves the View items
    /// inert rather than failing.
    /// </summary>
    [Parameter]
    public EventCallback<Guid> HandleOpenStubInPermitApplicationSummaryModal { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleDownloadStubInPermitApplicationRecordSummary { get; set; }

    /// <summary>
    /// Receives the full record, unlike the Guid-based callbacks above.
    /// </summary>
    [Parameter]
    public EventCallback<StubInPermitApplication> HandleOpenStubInPermitApplicationDeletionConfirmationModal { get; set; }
}
