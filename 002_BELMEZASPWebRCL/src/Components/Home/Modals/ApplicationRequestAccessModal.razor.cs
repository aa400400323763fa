/*
 * Collects an access request in a modal form, validates it, posts it as JSON to the access-request
 * endpoint, then closes the modal and raises a success notification through the callback. Open
 * replaces the request and its edit context, so each showing starts with an empty form. Any
 * failure is logged and forces a full reload to the error page.
 */
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    public partial class ApplicationRequestAccessModal : WaterSupplyLicenseApplicationModalBase
    {
        private SaveApplicationAccessRequestRequest _request;

        protected override void OnInitialized()
        {
            _request = new SaveApplicationAccessRequestRequest();

            // The edit context wraps the same object the form binds to, and Validate later checks
            // this instance.
            _editContext = new EditContext(_request);
        }

        public override async Task Open()
        {
            _isSubmitting = false;
            // Request and edit context are replaced together so validation never runs against the
            // previous object.
            _request = new SaveApplicationAccessRequestRequest();
            _editContext = new EditContext(_request);

            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationRequestAccessModal", true);

            StateHasChanged();
        }

        protected override async Task HandleSubmit()
        {
            try
            {
                if (_editContext.Validate())
                {
                    _isSubmitting = true;
                    // Renders the submitting state before the await so the UI shows it while the
                    // post is pending.
                    StateHasChanged();

                    HttpResponseMessage response = await HttpClient.PostAsJsonAsync("watersupplylicenseapplication/saveapplicationaccessrequest", _request);
                    // A non-success status throws here, skipping the modal close and success
                    // notification and going to the error path.
                    response.EnsureSuccessStatusCode();

                    await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationRequestAccessModal", false);

                    await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs()
                    {
                        Title = "Success",
                        Message = "Your request for access to the water supply license application has been submitted successfully.  We will be in touch soon."
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                _isSubmitting = false;
            }

            // If validation fails, nothing is posted and this re-render shows the validation
            // messages.
            StateHasChanged();
        }
    }
}
