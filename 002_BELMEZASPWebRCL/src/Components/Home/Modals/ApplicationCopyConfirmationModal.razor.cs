/*
 * Shows a confirmation dialog for copying a water supply license application and hands an unsaved
 * copy to the parent. Open stores the DTO, shows the dialog through the spShared.showModal
 * JavaScript function and re-renders so the summary replaces the spinner. Clicking Copy runs
 * HandleCopy, which reloads the entity by Id, clones it, adds a "Not Submitted" status, hides the
 * dialog and passes the clone to HandleOpenApplicationWizardModal.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public class ApplicationCopyConfirmationModal : WaterSupplyLicenseApplicationModalBase
{
	#region Component Properties

	/// <summary>
	/// True only while HandleCopy runs; it is passed to the button as IsOperationExecuting so the
	/// button shows "Copying...".
	/// </summary>
	private bool _isCopying;

	/// <summary>
	/// Receives the cloned entity. Nothing in this component saves it, so persisting it is up to
	/// the receiver.
	/// </summary>
	[Parameter] public EventCallback<WaterSupplyLicenseApplication> HandleOpenApplicationWizardModal { get; set; }

	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
		// This id must equal the one given to spShared.showModal in Open and HandleCopy, or those
		// calls will not reach this dialog.
		__builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationCopyConfirmationModal");
		__builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
			__builder2.OpenElement(3, "div");
			__builder2.AddAttribute(4, "class", ModalDialogClasses);
			__builder2.AddAttribute(5, "role", "document");
			__builder2.OpenElement(6, "div");
			__builder2.AddAttribute(7, "class", ModalContentClasses);
			__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(8);
			__builder2.AddComponentParameter(9, "Title", "Application | Copy");
			__builder2.CloseComponent();
			__builder2.AddMarkupContent(10, "\r\n            ");
			__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.ModalBody>(11);
			__builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
				if (_applicationDTO == null)
				{
					__builder3.OpenComponent<BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(13);
					__builder3.AddComponentParameter(14, "IsBeingDisplayedInModal", true);
					__builder3.CloseComponent();
				}
				else
				{
					__builder3.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.ModalPromptMessage>(15);
					__builder3.AddComponentParameter(16, "Message", "Would you like to make a copy of this water supply license application?");
					__builder3.CloseComponent();
					__builder3.OpenComponent<ApplicationSummary>(17);
					__builder3.AddComponentParameter(18, "WaterSupplyLicenseApplicationDTO", _applicationDTO);
					__builder3.CloseComponent();
				}
			}));
			__builder2.CloseComponent();
			__builder2.AddMarkupContent(19, "\r\n            ");
			__builder2.OpenElement(20, "div");
			__builder2.AddAttribute(21, "class", "modal-footer");
			__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalCancelButton>(22);
			__builder2.CloseComponent();
			__builder2.AddMarkupContent(23, "\r\n                ");
			__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(24);
			__builder2.AddComponentParameter(25, "IsOperationExecuting", _isCopying);
			__builder2.AddComponentParameter(26, "OperationIsExecutingMessage", "Copying...");
			// The callback is created with this component as receiver, so Blazor re-renders the
			// component once HandleCopy's task completes.
			__builder2.AddComponentParameter(27, "OperationEventCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleCopy));
			__builder2.AddComponentParameter(28, "ButtonText", "Copy");
			__builder2.CloseComponent();
			__builder2.CloseElement();
			__builder2.CloseElement();
			__builder2.CloseElement();
		}));
		__builder.CloseComponent();
	}

	#endregion

	#region Public Method/s

	// Opens this modal dialog

	public override async Task Open(WaterSupplyLicenseApplicationDTO waterSupplyLicenseApplicationDTO)
	{
		_applicationDTO = waterSupplyLicenseApplicationDTO;

		await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationCopyConfirmationModal", true);

		// Open is called from outside this component's own event handling, so no render would
		// happen without this call.
		StateHasChanged();
	}

	#endregion

	#region Private Handler Method/s

	// Handles a copy operation

	private async Task HandleCopy()
	{
		try
		{
			// The flag is set and rendered before the first await so the button shows its busy
			// text while the load runs.
			_isCopying = true;
			StateHasChanged();

			// The entity is fetched again by the DTO's Id. A null result becomes an exception and
			// takes the same error path as any other failure.
			WaterSupplyLicenseApplication applicationToBeCopied =
				await WaterSupplyLicenseApplicationService.GetById(_applicationDTO.Id)
				?? throw new Exception($"Water supply license application with id {_applicationDTO.Id} not found.");

			WaterSupplyLicenseApplication clonedApplication = (WaterSupplyLicenseApplication)applicationToBeCopied.Clone();
			// The clone gets an added "Not Submitted" status record that is built from the clone's
			// own Id.
			clonedApplication.WaterSupplyLicenseApplicationStatuses.Add(
				GenerateWaterSupplyLicenseApplicationStatusRecord(clonedApplication.Id, "Not Submitted"));

			// The dialog is hidden before the callback runs, so the parent gets the clone only
			// after this dialog is gone.
			await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationCopyConfirmationModal", false);

			await HandleOpenApplicationWizardModal.InvokeAsync(clonedApplication); // Show the new wizard containing the cloned application...
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message);
			// The true argument forces a full page load of the error route.
			Navigation.NavigateTo("/error", true);
		}
		finally
		{
			// The flag is reset in finally so the button leaves its busy state after success and
			// after failure.
			_isCopying = false;
		}

		StateHasChanged();
	}

	#endregion
}
