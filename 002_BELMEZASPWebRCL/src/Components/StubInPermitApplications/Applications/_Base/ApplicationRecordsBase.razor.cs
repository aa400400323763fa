/*
 * Adds a page of applications for components showing several records, on top of the shared
 * callbacks; its empty render leaves all markup to subclasses.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications._Base;

public class ApplicationRecordsBase : ApplicationBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
    }
    [Parameter]
    public IEnumerable<StubInPermitApplication> PageOfRecords { get; set; }
}
