/*
 * Opens the status history modal and loads one application by id for it to display. The previous
 * application is cleared first so stale data is not shown while loading. Errors are logged and
 * redirect to the error page.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    public partial class ApplicationStatusHistoryModal : WaterSupplyLicenseApplicationModalBase
    {
        public override async Task Open(Guid applicationId)
        {
            try
            {
                _application = null;
                _isLoading = true;
                // Renders the cleared, loading state before the modal opens and the fetch is
                // awaited.
                StateHasChanged();

                await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationStatusHistoryModal", true);

                _application = await WaterSupplyLicenseApplicationService.GetById(applicationId);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                _isLoading = false;
            }

            StateHasChanged();
        }
    }
}
