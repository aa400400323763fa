/*
 * Asks the signed-in user to confirm closing their account. Yes calls HandleClose, and No is a
 * plain link to the root path. HandleClose sets _isClosing to show a disabled "Closing..." button,
 * then sends a DELETE to the web API's account endpoint. On success it stores sign-out state and
 * navigates to logout. After the first render, two JavaScript menu functions are called. Failures
 * in either path are logged and send the browser to /error with a full reload.
 */
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Account.Close;

public class CloseAccountComponent : PageComponentBase
{
    /// <summary>
    /// Used by HandleClose to store sign-out state before the logout navigation.
    /// </summary>
    [Inject] private SignOutSessionStateManager _signOutSessionStateManager { get; set; } = null!;

    /// <summary>
    /// Set just before the request and never cleared in this class; after a failure the browser
    /// reloads at /error anyway.
    /// </summary>
    private bool _isClosing;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Subheader>(0);
        builder.AddComponentParameter(1, "Title", "Close Account");
        builder.CloseComponent();
        builder.AddMarkupContent(2, "\n");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "container");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "card card-custom");

        builder.AddMarkupContent(
            9,
            "<div class=\"card-header\"><div class=\"card-title\"><div class=\"card-label\" tabindex=\"0\">\n" +
            "Are you sure you want to close your account?\n" +
            "</div></div></div>\n");

        builder.AddMarkupContent(
            10,
            "<div class=\"card-body\" tabindex=\"0\">\n" +
            "If you close your account then you will lose access to all of your applications and will be automatically be signed out after it is closed.\n" +
            "</div>\n");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "card-footer d-flex");

        if (_isClosing)
        {
            builder.AddMarkupContent(
                13,
                "<button type=\"button\" class=\"btn btn-primary font-weight-bolder text-uppercase px-9 py-4 disabled\" disabled>Closing...</button>");
        }
        else
        {
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "btn btn-primary font-weight-bolder text-uppercase px-9 py-4");
            builder.AddAttribute(17, "style", "margin-right:13px;");
            // HandleClose sets _isClosing before its first await. Blazor renders when an
            // EventCallback handler first yields, so the button switches to "Closing..." while the
            // DELETE runs.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClose));
            builder.AddContent(19, "Yes");
            builder.CloseElement();
            builder.AddMarkupContent(20, "\n");
            builder.AddMarkupContent(
                21,
                "<a href=\"/\" class=\"btn btn-secondary font-weight-bolder text-uppercase px-9 py-4\">No</a>");
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// There is nothing to load, so no StateHasChanged is needed after the JavaScript calls.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        try
        {
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync(
                    "sp.clearActiveMenuItems");
                
                await JsRuntime.InvokeVoidAsync(
                    "sp.closeUserProfileMenu");
            }
        }

        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo(
                "/error",
                true);
        }
    }
    
    private async Task HandleClose()
    {
        try
        {
            Logger.LogInformation("Attempting to close the account...");
            
            _isClosing = true;
            var webApiHttpClient = HttpClientFactory.CreateClient("SPWebApi");

            // EnsureSuccessStatusCode throws on any non-2xx reply, which skips the sign-out and
            // lands in the catch.
            var response = await webApiHttpClient.DeleteAsync("account");
            response.EnsureSuccessStatusCode();
            // Awaited before NavigateToLogout, so the sign-out state is stored before the logout
            // navigation starts.
            await _signOutSessionStateManager.SetSignOutState();
            Navigation.NavigateToLogout("authentication/logout");
            
            // This is logged after the logout navigation has been requested.
            Logger.LogInformation("Account was successfully closed.");
        }

        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo(
                "/error",
                true);
        }
    }
}
