/*
 * Renders one table row for the application held in StubInPermitApplication: submission date, file
 * name as a link, owner or agent name, payment status, and an action cell. The link passes the
 * whole record to HandleOpenDownloadApplicationFileModal. The action cell is an
 * ApplicationCardTools in table mode; it receives the record and the remaining callbacks inherited
 * from ApplicationBase. The row handles no action itself, and every click ends in a callback
 * supplied by whoever renders the row.
 */
using BELMEZA.SP.Shared.Extensions;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications;

public class ApplicationTableRow : _Base.ApplicationRecordBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "tr");
        __builder.AddAttribute(1, "class", "datatable-row");
        // tabindex 0 puts the row in the keyboard tab order.
        __builder.AddAttribute(2, "tabindex", "0");
        __builder.OpenElement(3, "td");
        __builder.AddAttribute(4, "class", "datatable-cell");
        __builder.OpenElement(5, "span");
        // Fixed span widths give each cell the same width in every row, since each row is its own
        // component.
        __builder.AddAttribute(6, "style", "width:125px;");
        __builder.AddContent(7, StubInPermitApplication.DateSubmitted.FormatUtcDateToLocalShortDateString());
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(8, "\r\n    ");
        __builder.OpenElement(9, "td");
        __builder.AddAttribute(10, "class", "datatable-cell");
        __builder.OpenElement(11, "span");
        __builder.AddAttribute(12, "style", "width:125px;");
        __builder.OpenElement(13, "a");
        // The href keeps the anchor styled and clickable without navigating; the Blazor onclick
        // below does the work.
        __builder.AddAttribute(14, "href", "javascript:;");
        __builder.AddAttribute(15, "class", "text-body text-decoration-underline");
        // Passes the full record, matching the EventCallback<StubInPermitApplication> parameter
        // type, rather than just its Id.
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(16, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => {
            return HandleOpenDownloadApplicationFileModal.InvokeAsync(StubInPermitApplication);
        }));
        __builder.AddContent(17, StubInPermitApplication.FilenameAndExtension);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(18, "\r\n    ");
        __builder.OpenElement(19, "td");
        __builder.AddAttribute(20, "class", "datatable-cell");
        __builder.OpenElement(21, "span");
        __builder.AddAttribute(22, "style", "width:130px;");
        __builder.AddContent(23, StubInPermitApplication.OwnerOrAgentName);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\r\n    ");
        __builder.OpenElement(25, "td");
        __builder.AddAttribute(26, "class", "datatable-cell");
        __builder.OpenElement(27, "span");
        __builder.AddAttribute(28, "style", "width:125px;");
        __builder.OpenComponent<Shared.Billing.PaymentStatusDisplay>(29);
        // The application type is always StubInPermitApplication in this row; status, bill and
        // payment come from the record.
        __builder.AddComponentParameter(30, "ApplicationType", global::BELMEZA.SP.Shared.Enums.ApplicationType.StubInPermitApplication);
        __builder.AddComponentParameter(31, "PaymentStatus", StubInPermitApplication.PaymentStatus);
        __builder.AddComponentParameter(32, "Bill", StubInPermitApplication.Bill);
        __builder.AddComponentParameter(33, "Payment", StubInPermitApplication.Payment);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(34, "\r\n    ");
        __builder.OpenElement(35, "td");
        __builder.AddAttribute(36, "data-field", "Actions");
        __builder.AddAttribute(37, "class", "datatable-cell");
        __builder.OpenElement(38, "div");
        __builder.AddAttribute(39, "class", "d-flex align-items-left");
        __builder.AddAttribute(40, "style", "width:110px;");
        __builder.OpenComponent<Tools.ApplicationCardTools>(41);
        // True makes the tools show inline View and Pay Bill buttons before the dropdown menu.
        __builder.AddComponentParameter(42, "IsTableView", true);
        __builder.AddComponentParameter(43, "StubInPermitApplication", StubInPermitApplication);
        // Each callback parameter is handed on to the tools. View, Pay Bill, record-summary
        // download and delete clicks there reach the handlers given to this row.
        __builder.AddComponentParameter(44, "HandleOpenStubInPermitApplicationSummaryModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Guid>(this, HandleOpenStubInPermitApplicationSummaryModal));
        __builder.AddComponentParameter(45, "HandleOpenPayBillModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Shared.Modals.CallbackArgs.PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
        __builder.AddComponentParameter(46, "HandleDownloadStubInPermitApplicationRecordSummary", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Guid>(this, HandleDownloadStubInPermitApplicationRecordSummary));
        __builder.AddComponentParameter(47, "HandleOpenStubInPermitApplicationDeletionConfirmationModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.StubInPermitApplication>(this, HandleOpenStubInPermitApplicationDeletionConfirmationModal));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
