/*
 * Handles a return to the app whose query string carries a state value. Only when state equals the
 * literal compared below does it read the error parameter; it then either sends the user to the
 * root path or throws. The throw is caught in OnInitialized, logged, and turned into a full page
 * load of /error, while any other state value leaves the page as it is.
 */
using System;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Account.UserFlowSharedCallback;

public class UserFlowSharedCallbackComponent : ComponentBase
{
    [Inject]
    private NavigationManager _navigation { get; set; }

    [Inject]
    private ILogger<UserFlowSharedCallbackComponent> _logger { get; set; }

    protected override void OnInitialized()
    {
        try
        {
            _navigation.TryGetQueryString<string>("state", out var state);

            if (state == "12345")
            {
                AuthenticationResponse(out var navigationPath);

                _navigation.NavigateTo(navigationPath);
            }
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, exception.Message);

            _navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    private void AuthenticationResponse(out string navigationPath)
    {
        _navigation.TryGetQueryString<string>("error", out var error);

        // Example: error=ACCESS_DENIED lowercases to a match and navigates to "/".
        // error=server_error with error_description=timeout throws "Error: server_error |
        // Description: timeout".
        if (string.IsNullOrEmpty(error) || error.ToLower() == "access_denied")
        {
            navigationPath = "/";
        }
        else
        {
            var errorText = string.Concat("Error: ", error);

            _navigation.TryGetQueryString<string>("error_description", out var description);

            description = string.Concat("Description: ", description);

            throw new Exception(string.Concat(errorText, " | ", description));
        }
    }
}
