/*
 * Renders the wide-screen view of the same page of records as a table; d-none d-lg-block hides it
 * below the large breakpoint, the reverse of the card list's d-lg-none. The head row holds five
 * headers: three sortable ones that route clicks to the Sort parameter and two fixed ones. The
 * body adds one ApplicationTableRow per record, with the same five inherited handlers that the
 * cards use. Sequence numbers run from 0 to 42 across head and body, and the loop reuses 36 to 42
 * for every row.
 */
using System;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications
{
    public class ApplicationTable : _Base.ApplicationRecordsBase
    {
        /// <summary>
        /// Supplied by the parent and shared by all three sortable headers, so one handler serves
        /// every sortable column.
        /// </summary>
        [Parameter]
        public EventCallback<string> Sort { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "datatable-table d-none d-lg-block");
            // The !important flag overrides any other overflow rule on the table, so content that
            // reaches past the table's box stays visible instead of being clipped.
            builder.AddAttribute(2, "style", "overflow:visible !important;");

            builder.OpenElement(3, "thead");
            builder.AddAttribute(4, "class", "datatable-head");
            builder.OpenElement(5, "tr");
            builder.AddAttribute(6, "class", "datatable-row");
            // A tabindex of 0 puts the header row in the keyboard tab order.
            builder.AddAttribute(7, "tabindex", "0");

            builder.OpenComponent<TableHeaderSortable>(8);
            builder.AddComponentParameter(9, "Text", "Date Submitted");
            // The five header widths add up to 125 + 125 + 130 + 125 + 110 = 615 pixels.
            builder.AddComponentParameter(10, "WidthInPixels", 125);
            builder.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<string>(this, Sort));
            // Each sortable column gets its own Key value: DateSubmitted, ApplicationFile and
            // OwnerOrAgentName.
            builder.AddComponentParameter(12, "Key", "DateSubmitted");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n            ");

            builder.OpenComponent<TableHeaderSortable>(14);
            builder.AddComponentParameter(15, "Text", "Application File");
            builder.AddComponentParameter(16, "WidthInPixels", 125);
            builder.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<string>(this, Sort));
            builder.AddComponentParameter(18, "Key", "ApplicationFile");
            builder.CloseComponent();
            builder.AddMarkupContent(19, "\r\n            ");

            builder.OpenComponent<TableHeaderSortable>(20);
            builder.AddComponentParameter(21, "Text", "Owner/Agent");
            builder.AddComponentParameter(22, "WidthInPixels", 130);
            builder.AddComponentParameter(23, "OnClick", EventCallback.Factory.Create<string>(this, Sort));
            builder.AddComponentParameter(24, "Key", "OwnerOrAgentName");
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n            ");

            // Non-sortable headers get no OnClick or Key, so the payment status and actions
            // columns cannot be sorted from here.
            builder.OpenComponent<TableHeaderNonSortable>(26);
            builder.AddComponentParameter(27, "Text", "Payment Status");
            builder.AddComponentParameter(28, "WidthInPixels", 125);
            builder.CloseComponent();
            builder.AddMarkupContent(29, "\r\n            ");

            builder.OpenComponent<TableHeaderNonSortable>(30);
            builder.AddComponentParameter(31, "Text", "Actions");
            builder.AddComponentParameter(32, "WidthInPixels", 110);
            builder.CloseComponent();

            // The first CloseElement ends the tr and the second ends the thead; the closes must
            // mirror the opens, or the frames nest wrongly.
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n    ");

            builder.OpenElement(34, "tbody");
            builder.AddAttribute(35, "class", "datatable-body");
            // No key is set on rows, so after a sort the diff matches rows to records by position
            // and updates each row's parameters in place.
            foreach (StubInPermitApplication application in PageOfRecords)
            {
                builder.OpenComponent<ApplicationTableRow>(36);
                builder.AddComponentParameter(37, "StubInPermitApplication", application);
                builder.AddComponentParameter(38, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenDownloadApplicationFileModal));
                builder.AddComponentParameter(39, "HandleOpenStubInPermitApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenStubInPermitApplicationSummaryModal));
                builder.AddComponentParameter(40, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
                builder.AddComponentParameter(41, "HandleDownloadStubInPermitApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadStubInPermitApplicationRecordSummary));
                builder.AddComponentParameter(42, "HandleOpenStubInPermitApplicationDeletionConfirmationModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenStubInPermitApplicationDeletionConfirmationModal));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
