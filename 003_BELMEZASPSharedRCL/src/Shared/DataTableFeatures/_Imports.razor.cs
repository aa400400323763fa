/*
 * Another empty component: BuildRenderTree adds nothing, so rendering it yields no markup.
 */
namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures
{
    public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }
}
