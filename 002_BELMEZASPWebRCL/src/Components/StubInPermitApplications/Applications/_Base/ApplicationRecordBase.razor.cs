/*
 * Adds the single application a derived row renders; ApplicationTableRow reads it and forwards it
 * to its tools.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications._Base;

public class ApplicationRecordBase : ApplicationBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
    }
    [Parameter]
    public StubInPermitApplication StubInPermitApplication { get; set; }
}
