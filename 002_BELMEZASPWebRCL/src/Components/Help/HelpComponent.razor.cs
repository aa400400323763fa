/*
 * Builds the Help page: a subheader, then a container holding both the desktop and the mobile help
 * views. After the first render it marks the help menu item through the inherited
 * SetActiveMenuItem, and a failure there is logged and followed by a full page load of /error.
 */
using System;
using System.Threading.Tasks;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Help
{
    public class HelpComponent : PageComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Subheader>(0);
            builder.AddComponentParameter(1, "Title", "Help");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n\r\n");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container");

            // Both views are rendered every time; this component makes no choice between them.
            builder.OpenComponent<HelpDesktopView>(7);
            builder.CloseComponent();
            builder.AddMarkupContent(8, "\r\n        ");
            builder.OpenComponent<HelpMobileView>(9);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        protected async override Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render sets the menu item, and the try around the call sends any
            // exception to the log and the error page.
            if (firstRender)
            {
                try
                {
                    await SetActiveMenuItem("helpMenuItem");
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception, exception.Message);

                    Navigation.NavigateTo("/error", forceLoad: true);
                }
            }
        }
    }
}
