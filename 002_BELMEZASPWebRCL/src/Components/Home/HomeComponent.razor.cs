using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using BELMEZA.SP.Web.Shared;
using BELMEZA.SP.Shared;
using BELMEZA.SP.Web.RCL.Shared.Alerts;

namespace BELMEZA.SP.Web.RCL.Components.Home;

public class HomeComponent : PageComponentBase
{
    /// <summary>
    /// Renders a subheader, then a container showing a loading alert while _isLoading is set, else
    /// the license applications list; keep sequence numbers fixed per position so render diffing
    /// matches elements.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Subheader>(0);
        __builder.AddComponentParameter(1, "Title", "Water Supply Licenses");
        __builder.CloseComponent();
        __builder.AddMarkupContent(2, "\r\n\r\n");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "container");
        if (_isLoading)
        {
            __builder.OpenComponent<CenteredContainerAlert>(7);
            __builder.AddComponentParameter(8, "Message", "Loading...");
            __builder.CloseComponent();
        }
        else
        {
            __builder.OpenComponent<WaterSupplyLicenseApplications>(9);
            __builder.CloseComponent();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }



    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Setup runs once, after the first render, which therefore always shows the loading alert.
        if (firstRender)
        {
            try
            {
                await SetActiveMenuItem("homeMenuItem");
                await ApplicationStateService.SetAll();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                // Passing true forces a full page load of the error route instead of in-app
                // routing.
                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                // Cleared even on failure, so the loading alert cannot stay up.
                _isLoading = false;
            }

            // State changed in OnAfterRenderAsync does not re-render by itself; this call swaps
            // the alert for the list.
            StateHasChanged();
        }
    }
}
