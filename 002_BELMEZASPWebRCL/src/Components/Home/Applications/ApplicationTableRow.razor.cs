/*
 * Renders one application as a table row whose six cells line up with the headers built by
 * ApplicationTable. Four cells show text read directly from the DTO. The fifth hands payment data
 * to PaymentStatusDisplay, and the last hosts ApplicationCardTools. IsEditable, which
 * ApplicationRecordBase computes from the current status, is forwarded to that tools component
 * together with all eight callbacks received from the table, so actions chosen in a row reach the
 * handlers the page gave ApplicationTable.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Web.RCL.Components.Home.Applications.Tools;
using BELMEZA.SP.Web.RCL.Components.Home.Applications._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Billing;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications
{
    /// <summary>
    /// WaterSupplyLicenseApplicationDTO must be set before rendering, because the first cell
    /// dereferences it without a null check.
    /// </summary>
    public class ApplicationTableRow : ApplicationRecordBase
    {
        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", "datatable-row");
            builder.AddAttribute(2, "tabindex", "0");

            builder.OpenElement(3, "td");
            builder.AddAttribute(4, "class", "datatable-cell");
            builder.OpenElement(5, "span");
            // Each span's fixed pixel width equals the width of the matching header in
            // ApplicationTable, so the two must be changed together.
            builder.AddAttribute(6, "style", "width:125px;");
            builder.AddContent(7, WaterSupplyLicenseApplicationDTO.DateSubmitted.FormatUtcDateToLocalShortDateString());
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(8, "td");
            builder.AddAttribute(9, "class", "datatable-cell");
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "style", "width:130px;");
            builder.AddContent(12, WaterSupplyLicenseApplicationDTO.PropertyAddressLine1);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(13, "td");
            builder.AddAttribute(14, "class", "datatable-cell");
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "style", "width:100px;");
            builder.AddContent(17, WaterSupplyLicenseApplicationDTO.WaterUseTypeValue);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(18, "td");
            builder.AddAttribute(19, "class", "datatable-cell");
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "style", "width:100px;");
            // When the current status is null, the null-conditional yields null and the cell stays
            // empty. WaterSupplyLicenseApplicationStatusValue is dereferenced without a check, so
            // it must be set whenever a status exists.
            builder.AddContent(22, WaterSupplyLicenseApplicationDTO.CurrentWaterSupplyLicenseApplicationStatus?.WaterSupplyLicenseApplicationStatusValue.Value);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "td");
            builder.AddAttribute(24, "class", "datatable-cell");
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "style", "width:125px;");
            builder.OpenComponent<PaymentStatusDisplay>(27);
            // ApplicationType is always WaterSupplyLicense here, while the other four values are
            // copied from the DTO unchanged.
            builder.AddComponentParameter(28, "ApplicationType", ApplicationType.WaterSupplyLicense);
            builder.AddComponentParameter(29, "PaymentStatus", WaterSupplyLicenseApplicationDTO.PaymentStatus);
            builder.AddComponentParameter(30, "Bill", WaterSupplyLicenseApplicationDTO.Bill);
            builder.AddComponentParameter(31, "Payment", WaterSupplyLicenseApplicationDTO.Payment);
            builder.AddComponentParameter(32, "PropertyAddressLine1", WaterSupplyLicenseApplicationDTO.PropertyAddressLine1);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(33, "td");
            // Only this cell carries a data-field attribute, which marks it as the Actions column.
            builder.AddAttribute(34, "data-field", "Actions");
            builder.AddAttribute(35, "class", "datatable-cell");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "d-flex align-items-left");
            builder.AddAttribute(38, "style", "width:105px;");

            // Menu icon
            builder.OpenComponent<ApplicationCardTools>(39);
            // IsTableView is passed as true for every row. IsEditable is evaluated on each render,
            // so it follows the DTO's current status.
            builder.AddComponentParameter(40, "IsTableView", true);
            builder.AddComponentParameter(41, "WaterSupplyLicenseApplicationDTO", WaterSupplyLicenseApplicationDTO);
            builder.AddComponentParameter(42, "IsEditable", IsEditable);
            builder.AddComponentParameter(43, "HandleOpenWaterSupplyLicenseApplicationWizardModal", HandleOpenWaterSupplyLicenseApplicationWizardModal);
            builder.AddComponentParameter(44, "HandleOpenWaterSupplyLicenseApplicationSummaryModal", HandleOpenWaterSupplyLicenseApplicationSummaryModal);
            builder.AddComponentParameter(45, "HandleOpenWaterSupplyLicenseApplicationMessagesModal", HandleOpenWaterSupplyLicenseApplicationMessagesModal);
            builder.AddComponentParameter(46, "HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal", HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal);
            builder.AddComponentParameter(47, "HandleOpenPayBillModal", HandleOpenPayBillModal);
            builder.AddComponentParameter(48, "HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal", HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal);
            builder.AddComponentParameter(49, "HandleDownloadWaterSupplyLicenseApplicationRecordSummary", HandleDownloadWaterSupplyLicenseApplicationRecordSummary);
            builder.AddComponentParameter(50, "HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal", HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal);
            builder.CloseComponent();

            // Closes the div, the td and the tr, in reverse of the order they were opened.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

    }
}
