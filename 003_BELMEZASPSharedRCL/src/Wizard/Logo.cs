/*
 * Renders the library's dark logo image, sixty pixels high, from the library's static content
 * path, inside a link whose target is #.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Wizard
{
    public class Logo : ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<a href=\"#\" class=\"login-logo pb-lg-4 pb-10 mt-7\"><img src=\"./_content/BELMEZA.SP.Shared.RCL/images/logo-dark.png\" height=\"60\" alt=\"Logo\" aria-label=\"Lakeside Utility logo\"></a>");
        }
    }
}
