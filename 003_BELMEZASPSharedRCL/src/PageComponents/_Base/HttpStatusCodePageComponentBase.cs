using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace BELMEZA.SP.Shared.RCL.PageComponents._Base
{
    /// <summary>
    /// Base for the status pages; after the first render it pushes "/" onto browser history through
    /// the spShared.pushState JS function.
    /// </summary>
    public class HttpStatusCodePageComponentBase : ComponentBase
    {
        [Inject] protected IJSRuntime JsRuntime { get; set; }
        [Inject] protected ILogger<HttpStatusCodePageComponentBase> Logger { get; set; }
        [Inject] protected NavigationManager Navigation { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            try
            {
                // Runs only once; later renders do not push again.
                if (firstRender)
                {
                    await this.JsRuntime.InvokeVoidAsync("spShared.pushState", "/");
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                // A failing JS call goes to /error, unless this is the error page already, which
                // would only fail and reload itself again.
                if (this is not Error.ErrorComponent)
                    this.Navigation.NavigateTo("/error", true);
            }
        }

    }
}
