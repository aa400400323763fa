/*
 * Shows a waiting message. Once the first render has finished, it records sign-out state with
 * SignOutSessionStateManager and then navigates to the logout route. Any exception is logged and
 * replaced by a full page load of /error.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Account.SignOut;

public class SignOutOfAccountComponent : ComponentBase
{
    [Inject]
    private SignOutSessionStateManager _signOutSessionStateManager { get; set; }
    [Inject]
    private NavigationManager _navigation { get; set; }
    [Inject]
    private ILogger<SignOutOfAccountComponent> _logger { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"mt-2\" tabindex=\"0\">\r\n    Please wait, signing out...\r\n</div>");
    }

    protected async override Task OnAfterRenderAsync(bool firstRender)
    {
        try
        {
            // Later renders skip this block, so sign-out starts only once per instance.
            if (firstRender)
            {
                _logger.LogInformation("Navigating to the signed out display page...");

                // Awaited so the sign-out state is stored before the logout navigation begins.
                await _signOutSessionStateManager.SetSignOutState();

                _navigation.NavigateToLogout("authentication/logout");
            }
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, exception.Message);

            _navigation.NavigateTo("/error", forceLoad: true);
        }
    }
}
