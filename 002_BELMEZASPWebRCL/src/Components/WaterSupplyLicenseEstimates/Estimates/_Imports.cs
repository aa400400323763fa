/*
 * Component whose BuildRenderTree is empty, so rendering it outputs nothing.
 */
namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates;

public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    }
}
