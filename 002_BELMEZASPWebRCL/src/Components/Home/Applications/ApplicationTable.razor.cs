/*
 * Renders the desktop table of water supply license applications by building the Blazor render
 * tree directly. The header row has four sortable headers, each given the component's Sort
 * callback and its own Key, followed by two non-sortable headers. The body then emits one
 * ApplicationTableRow for each record in PageOfRecords. The eight action callbacks inherited from
 * ApplicationBase are passed unchanged to every row, so the parent that supplies them handles the
 * actions of all rows.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures;
using BELMEZA.SP.Web.RCL.Components.Home.Applications._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications
{
    /// <summary>
    /// Inherits PageOfRecords and the eight action callbacks from ApplicationRecordsBase and adds
    /// only the Sort callback.
    /// </summary>
    public class ApplicationTable : ApplicationRecordsBase
    {
        #region Parameters

        /// <summary>
        /// Handed to every sortable header. An EventCallback that was never set has no delegate, so
        /// invoking it does nothing.
        /// </summary>
        [Parameter]
        public EventCallback<string> Sort { get; set; }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            // The Bootstrap classes d-none and d-lg-block hide the table below the large
            // breakpoint, so on narrower screens this component shows nothing visible.
            builder.AddAttribute(1, "class", "datatable-table d-none d-lg-block");
            builder.AddAttribute(2, "style", "overflow:visible !important;");

            builder.OpenElement(3, "thead");
            builder.AddAttribute(4, "class", "datatable-head");
            builder.OpenElement(5, "tr");
            builder.AddAttribute(6, "class", "datatable-row");
            builder.AddAttribute(7, "tabindex", "0");

            // Header widths of 125, 130, 100, 100, 125 and 105 px must match, in the same order,
            // the span widths set in ApplicationTableRow, or the header and body columns will not
            // line up.
            builder.OpenComponent<TableHeaderSortable>(8);
            builder.AddComponentParameter(9, "Text", "Date Submitted");
            builder.AddComponentParameter(10, "WidthInPixels", 125);
            builder.AddComponentParameter(11, "OnClick", Sort);
            builder.AddComponentParameter(12, "Key", "DateSubmitted");
            builder.CloseComponent();

            builder.OpenComponent<TableHeaderSortable>(13);
            builder.AddComponentParameter(14, "Text", "Address");
            builder.AddComponentParameter(15, "WidthInPixels", 130);
            builder.AddComponentParameter(16, "OnClick", Sort);
            builder.AddComponentParameter(17, "Key", "Address");
            builder.CloseComponent();

            builder.OpenComponent<TableHeaderSortable>(18);
            builder.AddComponentParameter(19, "Text", "Type Of Use");
            builder.AddComponentParameter(20, "WidthInPixels", 100);
            builder.AddComponentParameter(21, "OnClick", Sort);
            builder.AddComponentParameter(22, "Key", "TypeOfUse");
            builder.CloseComponent();

            builder.OpenComponent<TableHeaderSortable>(23);
            builder.AddComponentParameter(24, "Text", "Status");
            builder.AddComponentParameter(25, "WidthInPixels", 100);
            builder.AddComponentParameter(26, "OnClick", Sort);
            builder.AddComponentParameter(27, "Key", "CurrentStatus");
            builder.CloseComponent();

            // Payment Status and Actions get no Sort callback or Key, so these two columns cannot
            // be sorted from here.
            builder.OpenComponent<TableHeaderNonSortable>(28);
            builder.AddComponentParameter(29, "Text", "Payment Status");
            builder.AddComponentParameter(30, "WidthInPixels", 125);
            builder.CloseComponent();

            builder.OpenComponent<TableHeaderNonSortable>(31);
            builder.AddComponentParameter(32, "Text", "Actions");
            builder.AddComponentParameter(33, "WidthInPixels", 105);
            builder.CloseComponent();

            // Closes the tr and then the thead; the closes must mirror the order of the opens.
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(34, "tbody");
            builder.AddAttribute(35, "class", "datatable-body");

            // PageOfRecords must be non-null, because foreach over null throws; an empty sequence
            // renders an empty tbody. Sequence numbers 36 to 45 repeat on every pass of the loop,
            // which Blazor permits. With no key set, existing row components are matched to
            // records by position, so a re-sorted page reuses the same row instances with new
            // parameters.
            foreach (WaterSupplyLicenseApplicationDTO record in PageOfRecords)
            {
                builder.OpenComponent<ApplicationTableRow>(36);
                builder.AddComponentParameter(37, "WaterSupplyLicenseApplicationDTO", record);
                builder.AddComponentParameter(38, "HandleOpenWaterSupplyLicenseApplicationWizardModal", HandleOpenWaterSupplyLicenseApplicationWizardModal);
                builder.AddComponentParameter(39, "HandleOpenWaterSupplyLicenseApplicationSummaryModal", HandleOpenWaterSupplyLicenseApplicationSummaryModal);
                builder.AddComponentParameter(40, "HandleOpenWaterSupplyLicenseApplicationMessagesModal", HandleOpenWaterSupplyLicenseApplicationMessagesModal);
                builder.AddComponentParameter(41, "HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal", HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal);
                builder.AddComponentParameter(42, "HandleOpenPayBillModal", HandleOpenPayBillModal);
                builder.AddComponentParameter(43, "HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal", HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal);
                builder.AddComponentParameter(44, "HandleDownloadWaterSupplyLicenseApplicationRecordSummary", HandleDownloadWaterSupplyLicenseApplicationRecordSummary);
                builder.AddComponentParameter(45, "HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal", HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal);
                builder.CloseComponent();
            }

            // Closes the tbody and then the table.
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

    }
}
