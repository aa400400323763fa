/*
 * Declares the callback parameters that application components share. It renders nothing and holds
 * no state, so derived components either pass these to their children or invoke them.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications._Base;

public class ApplicationBase : ComponentBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
    }
    /// <summary>
    /// Takes the whole record, as the deletion callback does, while the summary callbacks take only
    /// a Guid.
    /// </summary>
    [Parameter]
    public EventCallback<StubInPermitApplication> HandleOpenDownloadApplicationFileModal { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleOpenStubInPermitApplicationSummaryModal { get; set; }

    [Parameter]
    public EventCallback<PayBillModalCallbackArgs> HandleOpenPayBillModal { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleDownloadStubInPermitApplicationRecordSummary { get; set; }

    [Parameter]
    public EventCallback<StubInPermitApplication> HandleOpenStubInPermitApplicationDeletionConfirmationModal { get; set; }
}
