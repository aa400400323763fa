/*
 * Shows the response-times page: a subheader, then either a loading alert or a card holding
 * ResponseTimeTable. After the first render it marks the menu item and fills application state
 * through SetAll. On any failure it logs the exception and forces a full reload to /error.
 * Clearing the loading flag and calling StateHasChanged then swaps the alert for the table.
 */
using BELMEZA.SP.Web.RCL.Components._Base;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.ResponseTimes;

public class ResponseTimesComponent : PageComponentBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Chrome.Subheader>(0);
        __builder.AddComponentParameter(1, "Title", "Response Times");
        __builder.CloseComponent();
        __builder.AddMarkupContent(2, "\r\n\r\n");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "container");
        if (_isLoading) {
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Alerts.CenteredContainerAlert>(7);
            __builder.AddComponentParameter(8, "Message", "Loading...");
            __builder.CloseComponent();
        } else {
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "card card-custom");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "card-body p-0");
            __builder.OpenComponent<ResponseTimeTable>(13);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
    protected override async Task OnAfterRenderAsync(bool firstRender) {
        if (firstRender) {
            try {
                await SetActiveMenuItem("responseTimesMenuItem");
                await ApplicationStateService.SetAll();
            } catch (Exception exception) {
                Logger.LogError(exception, exception.Message);
                Navigation.NavigateTo("/error", true);
            } finally {
                // Runs on success and failure alike, so the page never stays on the loading alert.
                _isLoading = false;
            }
            // A render is not scheduled automatically after OnAfterRenderAsync, so this call is
            // what replaces the alert with the table.
            StateHasChanged();
        }
    }
}
