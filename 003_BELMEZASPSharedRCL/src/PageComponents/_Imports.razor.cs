/*
 * Empty component in this namespace: BuildRenderTree adds nothing, so it renders no markup.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.PageComponents
{
    public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }

}
