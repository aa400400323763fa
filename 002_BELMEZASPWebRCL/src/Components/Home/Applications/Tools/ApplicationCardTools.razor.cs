/*
 * Renders the action controls for one water supply license application. In table view it first
 * emits an inline Edit or View button and a Pay Bill button. In every view it then emits a "more"
 * toggle with a dropdown of edit/view, messages, status history, record summary, bill and receipt
 * downloads, pay bill, copy and delete entries. Each entry raises one of the parent-supplied
 * callbacks with the application's Id or the whole DTO, so the parent does the actual work. The
 * pay-bill controls instead route through HandleOpenPayBillModal, which is inherited from the base
 * class.
 */
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.Buttons;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;
using BELMEZA.SP.Web.RCL.Shared.DataTableFeatures.Buttons;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications.Tools
{
    /// <summary>
    /// Builds its markup by hand in BuildRenderTree instead of from a template, so every element,
    /// attribute and child component carries an explicit sequence number.
    /// </summary>
    public class ApplicationCardTools : Components.Shared.Tools._Base.RecordCardToolsBase
    {
        /// <summary>
        /// When true, adds the inline buttons ahead of the dropdown and renders the toggle icon at
        /// normal size instead of 2x.
        /// </summary>
        [Parameter] public bool IsTableView { get; set; } = false;
        /// <summary>
        /// Must be set before rendering: BuildRenderTree reads Id, PaymentStatus, AccountNumber,
        /// CustomerId, Bill, Payment and PropertyAddressLine1 from it without a null check.
        /// </summary>
        [Parameter] public WaterSupplyLicenseApplicationDTO WaterSupplyLicenseApplicationDTO { get; set; }
        /// <summary>
        /// Decides whether both the inline button and the first dropdown entry open the edit wizard
        /// or the read-only summary.
        /// </summary>
        [Parameter] public bool IsEditable { get; set; } = false;
        
        [Parameter] public EventCallback<Guid?> HandleOpenWaterSupplyLicenseApplicationWizardModal { get; set; }
        [Parameter] public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationSummaryModal { get; set; }
        [Parameter] public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationMessagesModal { get; set; }
        [Parameter] public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal { get; set; }
        
        /// <summary>
        /// Unlike the Id-based callbacks above, copy and delete hand the parent the full DTO.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationDTO> HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal { get; set; }
        [Parameter] public EventCallback<Guid> HandleDownloadWaterSupplyLicenseApplicationRecordSummary { get; set; }
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationDTO> HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal { get; set; }

        /// <summary>
        /// Sequence numbers are literal constants tied to each source position so Blazor's diff can
        /// match frames between renders. The two branches of each IsEditable choice use different
        /// numbers, for example 2–5 for Edit and 6–9 for View. Keep numbers fixed and unique when
        /// adding items.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The Id-based lambdas below close over this local, so they use the DTO that was
            // current at render time. The copy and delete lambdas read the property itself when
            // clicked.
            var application = WaterSupplyLicenseApplicationDTO;

            // Outer container for the inline buttons, the toggle and the menu. It is closed by the
            // last CloseElement call, so every OpenElement below needs a matching close before it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dropup dropdown-inline");

            if (IsTableView)
            {
                if (IsEditable)
                {
                    builder.OpenComponent<TableActionButton>(2);
                    builder.AddComponentParameter(3, "Text", "Edit");
                    builder.AddComponentParameter(4, "Icon", "la la-pencil");
                    // Passing this as the receiver lets Blazor treat the click as an event on this
                    // component, which re-renders it after the parent's callback completes.
                    builder.AddComponentParameter(5, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationWizardModal.InvokeAsync(application.Id)));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<TableActionButton>(6);
                    builder.AddComponentParameter(7, "Text", "View");
                    builder.AddComponentParameter(8, "Icon", "la la-file-alt");
                    builder.AddComponentParameter(9, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationSummaryModal.InvokeAsync(application.Id)));
                    builder.CloseComponent();
                }

                builder.OpenComponent<PayBillActionButton>(10);
                builder.AddComponentParameter(11, "Text", "Pay Bill");
                builder.AddComponentParameter(12, "Icon", "la la-usd");
                // Payment is blocked while a payment is in progress or the bill is fully paid. For
                // example, Processing gives true, so the button is disabled, while any other
                // status leaves it enabled. The same expression appears for the dropdown entry and
                // must be kept in sync.
                builder.AddComponentParameter(13, "IsDisabled", application.PaymentStatus == PaymentStatus.Paid_In_Full || application.PaymentStatus == PaymentStatus.Processing);
                // Wraps the inherited handler in an EventCallback typed to
                // PayBillModalCallbackArgs, the argument type the pay-bill button raises.
                builder.AddComponentParameter(14, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
                builder.AddComponentParameter(15, "AccountNumber", application.AccountNumber);
                builder.AddComponentParameter(16, "CustomerId", application.CustomerId);
                builder.AddComponentParameter(17, "Bill", application.Bill);
                builder.CloseComponent();
            }

            // The toggle relies on Bootstrap's data-toggle="dropdown" to open the menu that
            // follows it. Its href does nothing, so a click does not navigate.
            builder.OpenElement(18, "a");
            builder.AddAttribute(19, "href", "javascript:;");
            builder.AddAttribute(20, "class", "btn btn-clean btn-sm btn-icon");
            builder.AddAttribute(21, "data-toggle", "dropdown");
            builder.AddAttribute(22, "aria-haspopup", "true");
            builder.AddAttribute(23, "aria-expanded", "false");
            builder.OpenElement(24, "i");
            // The card layout uses a doubled icon size, and the table row keeps the compact icon.
            builder.AddAttribute(25, "class", IsTableView ? "ki ki-bold-more-hor" : "ki ki-bold-more-hor icon-2x");
            builder.CloseElement();
            builder.CloseElement();
            // Inserts the same whitespace the markup would have between the toggle and the menu,
            // so inline spacing matches.
            builder.AddMarkupContent(26, "\r\n    ");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "dropdown-menu dropdown-menu-md dropdown-menu-right");
            builder.OpenElement(29, "ul");
            builder.AddAttribute(30, "class", "navi flex-column navi-hover py-5");

            // This choice is made again inside the menu, so in table view with IsEditable the Edit
            // action appears both inline and in the dropdown.
            if (IsEditable)
            {
                builder.OpenComponent<NavItem>(31);
                builder.AddComponentParameter(32, "Text", "Edit");
                builder.AddComponentParameter(33, "Icon", "la la-pencil");
                builder.AddComponentParameter(34, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationWizardModal.InvokeAsync(application.Id)));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<NavItem>(35);
                builder.AddComponentParameter(36, "Text", "View");
                builder.AddComponentParameter(37, "Icon", "la la-file-alt");
                builder.AddComponentParameter(38, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationSummaryModal.InvokeAsync(application.Id)));
                builder.CloseComponent();
            }

            builder.OpenComponent<NavItem>(39);
            builder.AddComponentParameter(40, "Text", "Messages");
            builder.AddComponentParameter(41, "Icon", "la la-comment-alt");
            builder.AddComponentParameter(42, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationMessagesModal.InvokeAsync(application.Id)));
            builder.CloseComponent();
            builder.AddMarkupContent(43, "\r\n            ");

            builder.OpenComponent<NavItem>(44);
            builder.AddComponentParameter(45, "Text", "Status History");
            builder.AddComponentParameter(46, "Icon", "la la-history");
            builder.AddComponentParameter(47, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal.InvokeAsync(application.Id)));
            builder.CloseComponent();
            builder.AddMarkupContent(48, "\r\n            ");

            builder.OpenComponent<NavItem>(49);
            builder.AddComponentParameter(50, "Text", "Download Record Summary");
            builder.AddComponentParameter(51, "Icon", "la la-download");
            builder.AddComponentParameter(52, "HandleClick", EventCallback.Factory.Create(this, () => HandleDownloadWaterSupplyLicenseApplicationRecordSummary.InvokeAsync(application.Id)));
            builder.CloseComponent();
            // The divider is raw markup, not a component, and separates the record actions from
            // the billing actions.
            builder.AddMarkupContent(53, "\r\n            <li class=\"dropdown-divider\"></li>\r\n            ");

            builder.OpenComponent<DownloadBillNavItem>(54);
            builder.AddComponentParameter(55, "Text", "Download Bill");
            builder.AddComponentParameter(56, "Icon", "la la-file-invoice-dollar");
            // Builds the bill's download name from the application type, the file kind and the
            // property's first address line. The receipt entry below uses the same call with
            // DownloadFileType.Receipt.
            builder.AddComponentParameter(57, "Filename", BillingUtil.GetDownloadFilename(ApplicationType.WaterSupplyLicense, DownloadFileType.Bill, application.PropertyAddressLine1));
            builder.AddComponentParameter(58, "Bill", application.Bill);
            builder.CloseComponent();
            builder.AddMarkupContent(59, "\r\n            ");

            builder.OpenComponent<PayBillNavItem>(60);
            builder.AddComponentParameter(61, "Text", "Pay Bill");
            builder.AddComponentParameter(62, "Icon", "la la-usd");
            // Same disabling rule as the inline Pay Bill button, so both controls agree on when
            // payment is allowed.
            builder.AddComponentParameter(63, "IsDisabled", application.PaymentStatus == PaymentStatus.Paid_In_Full || application.PaymentStatus == PaymentStatus.Processing);
            builder.AddComponentParameter(64, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
            builder.AddComponentParameter(65, "AccountNumber", application.AccountNumber);
            builder.AddComponentParameter(66, "CustomerId", application.CustomerId);
            builder.AddComponentParameter(67, "Bill", application.Bill);
            builder.CloseComponent();
            builder.AddMarkupContent(68, "\r\n            ");

            builder.OpenComponent<DownloadReceiptNavItem>(69);
            builder.AddComponentParameter(70, "Text", "Download Receipt");
            builder.AddComponentParameter(71, "Icon", "la la-file-invoice-dollar");
            builder.AddComponentParameter(72, "Filename", BillingUtil.GetDownloadFilename(ApplicationType.WaterSupplyLicense, DownloadFileType.Receipt, application.PropertyAddressLine1));
            // The receipt entry is fed the application's Payment, whereas the bill download and
            // pay-bill entries receive its Bill.
            builder.AddComponentParameter(73, "Payment", application.Payment);
            builder.CloseComponent();
            builder.AddMarkupContent(74, "\r\n            <li class=\"dropdown-divider\"></li>\r\n            ");

            builder.OpenComponent<NavItem>(75);
            builder.AddComponentParameter(76, "Text", "Copy");
            builder.AddComponentParameter(77, "Icon", "la la-copy");
            // Hands over the DTO as it stands at click time, so the parent's copy confirmation
            // works from the current object.
            builder.AddComponentParameter(78, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal.InvokeAsync(WaterSupplyLicenseApplicationDTO)));
            builder.CloseComponent();
            builder.AddMarkupContent(79, "\r\n            ");

            builder.OpenComponent<NavItem>(80);
            builder.AddComponentParameter(81, "Text", "Delete");
            builder.AddComponentParameter(82, "Icon", "la la-trash");
            // Deletion only asks the parent to open a confirmation modal. This component removes
            // nothing itself.
            builder.AddComponentParameter(83, "HandleClick", EventCallback.Factory.Create(this, () => HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal.InvokeAsync(WaterSupplyLicenseApplicationDTO)));
            builder.CloseComponent();

            // Closes the list, the dropdown menu div and the outer container in that order,
            // matching the three still-open elements.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
