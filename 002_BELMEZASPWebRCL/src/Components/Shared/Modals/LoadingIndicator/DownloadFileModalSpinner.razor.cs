/*
 * Renders a fixed block 70 pixels high holding a centered, large, dark spinner labeled "Loading"
 * for assistive technology. It has no parameters or state, so every use looks the same.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals.LoadingIndicator
{
    public class DownloadFileModalSpinner : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"mb-2\" style=\"height:70px;\"><div class=\"container h-100\" aria-label=\"Loading\"><div class=\"row h-100 justify-content-center ml-n11\"><div class=\"spinner spinner-dark spinner-lg\"></div></div></div></div>");
        }
    }
}
