/*
 * Open clears the previous application and shows the dialog by id, so the spinner appears at once.
 * It then loads the application by id and re-renders. Any failure is logged and forces a full
 * reload of /error.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public partial class ApplicationSummaryModal : WaterSupplyLicenseApplicationModalBase
{
	public override async Task Open(Guid applicationId)
	{
		try
		{
			ResetModal();

			await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationSummaryModal",
				true);

			_application = await WaterSupplyLicenseApplicationService.GetById(applicationId);
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message);

			Navigation.NavigateTo("/error", true);
		}

		StateHasChanged();
	}

	protected override void ResetModal()
	{
		_application = null;
		_isLoading = true;
		StateHasChanged();
	}
}
