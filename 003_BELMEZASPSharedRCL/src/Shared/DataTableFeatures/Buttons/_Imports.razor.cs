/*
 * Empty component: its render tree adds nothing, so rendering it produces no markup.
 */
namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.Buttons
{
    public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }
}
