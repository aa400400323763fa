/*
 * Layout that outputs only the routed page body and adds no wrapper elements or other markup
 * around it.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.Layouts
{
    public class ChromelessLayout : LayoutComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddContent(0, Body);
        }
    }
}
