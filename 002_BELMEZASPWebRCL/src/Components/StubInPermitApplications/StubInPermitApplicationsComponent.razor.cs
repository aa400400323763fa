using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Alerts;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications
{
    /// <summary>
    /// Page host for the stub-in permits section. It shows a loading alert until the first render
    /// has set the active menu item and loaded the lookups (the form's states, the payment site's
    /// SS), then renders the applications list.
    /// </summary>
    public class StubInPermitApplicationsComponent : PageComponentBase
    {
        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Subheader>(0);
            builder.AddComponentParameter(1, "Title", "Stub-in Permits");
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container");

            // _isLoading is cleared only in OnAfterRenderAsync, so the first render always shows
            // the loading alert.
            if (_isLoading)
            {
                builder.OpenComponent<CenteredContainerAlert>(7);
                builder.AddComponentParameter(8, "Message", "Loading...");
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<StubInPermitApplications>(9);
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion Rendering

        #region Event Handlers

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once. Later renders must not reset the menu item or trigger another render.
            if (firstRender)
            {
                try
                {
                    // Wait to set active menu item on page render so that the main menu is rendered before attempting to do so.
                    await SetActiveMenuItem("stubInPermitApplicationsMenuItem");
                    await ApplicationStateService.SetAll();
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, ex.Message);

                    // Passing true forces a full page load, so the error page starts from a fresh
                    // application state.
                    Navigation.NavigateTo("/error", true);
                }
                finally
                {
                    // Cleared even on failure so that the page never stays stuck on "Loading...".
                    _isLoading = false;
                }

                // Needed because changing a field in OnAfterRenderAsync does not by itself cause a
                // re-render.
                StateHasChanged();
            }
        }

        #endregion Event Handlers
    }
}
