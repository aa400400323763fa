/*
 * Base class for page components that receives logging, navigation, JavaScript interop, the shared
 * application state, the service that loads that state and an HTTP client factory by injection. It
 * renders nothing itself and offers a helper that marks one menu item active.
 */
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BELMEZA.SP.Web.RCL.Services.Interfaces;
using Microsoft.JSInterop;
using BELMEZA.SP.Web.Shared.State.Interfaces;

namespace BELMEZA.SP.Web.RCL.Components._Base
{
    //this class includes all the shared logic for the UI components

    public class PageComponentBase : ComponentBase
    {
        [Inject]
        protected ILogger<PageComponentBase> Logger { get; set; } = null!;

        [Inject]
        protected NavigationManager Navigation { get; set; } = null!;

        [Inject]
        protected IJSRuntime JsRuntime { get; set; } = null!;

        [Inject]
        protected IApplicationStateService ApplicationStateService { get; set; } = null!;

        [Inject]
        protected IApplicationState ApplicationState { get; set; } = null!;

        [Inject]
        protected IHttpClientFactory HttpClientFactory { get; set; } = null!;

        /// <summary>
        /// Starts as true, and only derived components change it.
        /// </summary>
        protected bool _isLoading = true;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }

        protected async Task SetActiveMenuItem(string menuItem)
        {
            // Awaits each browser call in turn, so the clearing call finishes before the named
            // item is set active.
            await JsRuntime.InvokeVoidAsync("sp.clearActiveMenuItems");
            await JsRuntime.InvokeVoidAsync("sp.setMenuItemToActive", menuItem);
        }
    }
}
