/*
 * These global usings apply across the whole project, so other files reach ComponentBase and
 * Parameter without their own using.
 */
global using BELMEZA.SP.Shared;
global using BELMEZA.SP.Web.RCL.Components._Base;
global using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications;

public class _Imports : ComponentBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
    }
}
