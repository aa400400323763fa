/*
 * Renders the delete confirmation for an application and carries out the deletion when the user
 * confirms. Open stores the DTO, shows the dialog through spShared.showModal and re-renders; the
 * body shows a spinner until that DTO is set. BuildRenderTree wraps the Modal and leaves its
 * content to RenderModalContent, whose Delete button calls HandleDelete. HandleDelete overrides
 * the base handler and drives the button's busy state through the inherited _isDeleting flag.
 */
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Shared;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

/// <summary>
/// Confirmation dialog for deleting an application; on confirm it deletes it through the API, closes
/// itself and reports success through HandleOpenNotificationModal.
/// </summary>
public class ApplicationDeletionConfirmationModal : WaterSupplyLicenseApplicationModalBase
{
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
		// This id must match the one passed to spShared.showModal in Open and HandleDelete.
		__builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationDeletionConfirmationModal");
		// The method group is cast to RenderFragment, so RenderModalContent runs each time the
		// Modal renders its child content.
		__builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(RenderModalContent));
		__builder.CloseComponent();
	}

	#region Public Method/s

	public override async Task Open(BELMEZA.SP.Shared.Models.DTOs.WaterSupplyLicenseApplicationDTO waterSupplyLicenseApplicationDTO)
	{
		// The DTO is stored before the dialog is shown so that the next render shows its summary
		// instead of the spinner.
		_applicationDTO = waterSupplyLicenseApplicationDTO;

		await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationDeletionConfirmationModal", true);

		// This call is needed because Open is called from outside this component's event handling,
		// which would otherwise not re-render it.
		StateHasChanged();
	}

	#endregion

	#region Private Handler Method/s

	// Handles a delete operation

	protected override async Task HandleDelete()
	{
		// The DELETE request uses a path relative to the HttpClient's base address.
		// EnsureSuccessStatusCode turns any non-success status into an exception, so a rejected
		// delete never reaches the close or notification steps.
		try
		{
			_isDeleting = true;
			// Rendering here shows "Deleting..." on the button while the request is pending.
			StateHasChanged();

			(await HttpClient.DeleteAsync($"watersupplylicenseapplication/{_applicationDTO.Id}")).EnsureSuccessStatusCode();

			// Close the modal...

			await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationDeletionConfirmationModal", false);

			// Display a successful notification result...

			await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs()
			{
				Title = "Success",
				Message = "The water supply license application has been deleted successfully."
			});
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message);
			// Any failure while deleting, closing or notifying sends the user to the error page
			// with a forced reload.
			Navigation.NavigateTo("/error", true);
		}
		finally
		{
			// The flag is cleared in finally so the button recovers after success or failure.
			_isDeleting = false;
		}

		// This runs after either path so the cleared flag is rendered.
		StateHasChanged();
	}

	#endregion

	/// <summary>
	/// Blazor compares these sequence numbers between renders to match nodes, so each number must
	/// stay fixed for its node.
	/// </summary>
	private void RenderModalContent(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
	{
		__builder2.OpenElement(3, "div");
		__builder2.AddAttribute(4, "class", ModalDialogClasses);
		__builder2.AddAttribute(5, "role", "document");
		__builder2.OpenElement(6, "div");
		__builder2.AddAttribute(7, "class", ModalContentClasses);
		__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(8);
		__builder2.AddComponentParameter(9, "Title", "Application | Delete");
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
				__builder3.AddComponentParameter(16, "Message", "Are you sure you want to delete this water supply license application?");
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
		// Only this dialog's operation button sets IsDeleteOperation; the copy dialog leaves it
		// unset.
		__builder2.AddComponentParameter(25, "IsDeleteOperation", true);
		__builder2.AddComponentParameter(26, "IsOperationExecuting", _isDeleting);
		__builder2.AddComponentParameter(27, "OperationIsExecutingMessage", "Deleting...");
		__builder2.AddComponentParameter(28, "OperationEventCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleDelete));
		__builder2.AddComponentParameter(29, "ButtonText", "Delete");
		__builder2.CloseComponent();
		__builder2.CloseElement();
		__builder2.CloseElement();
		__builder2.CloseElement();
	}
}
