/*
 * Drives the application wizard. Open resets state, shows the dialog and gets an application: it
 * loads one by id, takes one passed in, or builds a new one from the user's claims, then wraps it
 * in a fresh EditContext. Step clicks move _currentApplicationWizardStep and scroll the dialog to
 * the top. Save and Submit share one order: upload pending files, stop if that did not finish,
 * validate, then POST the application. HandleUploadFilesComplete records uploaded files on the
 * application and drops them from the pending set.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Utility;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;
using BELMEZA.SP.Web.RCL.Shared.Modals;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using File = BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models.File;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public partial class ApplicationWizardModal : WaterSupplyLicenseApplicationModalBase
{
	/// <summary>
	/// This is assigned by reference capture in the render tree, so it can only be used after the
	/// first render.
	/// </summary>
	private ValidationIssuesModal _validationIssuesModal = default!;
	private ApplicationWizardStep _currentApplicationWizardStep;
	private PendingUploads _pendingUploads = new PendingUploads();
	private ApplicationUploadFileModal _applicationUploadFileModal = default!;
	/// <summary>
	/// These are the File entries built for the latest upload. HandleUploadFilesComplete reads
	/// their UploadStatus and TemporaryFileId once the dialog finishes.
	/// </summary>
	private List<File> _uploadFiles = new();
	/// <summary>
	/// UploadPendingFiles sets this to false before each upload, and only HandleUploadFilesComplete
	/// sets it to true.
	/// </summary>
	private bool _isUploadComplete;

	// The file types a signed acknowledgment form is uploaded as.
	private const string DistributorAcknowledgmentFileType = "Distributor Acknowledgment";
	private const string ParticipationEquivalentAllocationAcknowledgmentFileType = "Participation Equivalent Allocation Acknowledgment";

	/// <summary>
	/// _application starts as an empty application, so this first EditContext wraps that; Open
	/// replaces both before the wizard is shown.
	/// </summary>
	protected override void OnInitialized()
	{
		_isLoading = false;
		_editContext = new EditContext(_application);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		try
		{
			if (firstRender)
			{
				// This runs only after the first render, so the wizard's markup is already in the
				// page when the JavaScript initializer runs.
				await JsRuntime.InvokeVoidAsync("sp.initializeWaterSupplyLicenseApplicationWizard");
			}
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message);

			Navigation.NavigateTo("/error", true);
		}
	}

	/// <summary>
	/// A null id starts a new application; any other id fetches the stored one.
	/// </summary>
	public override async Task Open(Guid? applicationId)
	{
		try
		{
			ResetModal();

			await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationWizardModal",
				true);

			if (applicationId != null)
			{
				_application = await WaterSupplyLicenseApplicationService.GetById(applicationId.Value);
			}
			else
			{
				_application = CreateNewWaterSupplyLicenseApplication();
			}

			// The EditContext is rebuilt whenever _application is replaced, because validation
			// runs against the model the context was created with.
			_editContext = new EditContext(_application);
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message);

			Navigation.NavigateTo("/error", true);
		}
		finally
		{
			// This is in finally so the spinner clears even when loading fails; on that path
			// navigation to /error has already started.
			_isLoading = false;
		}

		StateHasChanged();
	}

	/// <summary>
	/// This overload is used when the caller already holds the application, so nothing is fetched.
	/// </summary>
	public override async Task Open(WaterSupplyLicenseApplication application)
	{
		try
		{
			ResetModal();

			await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationWizardModal", true);

			_application = application;

			_editContext = new EditContext(_application);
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

	protected override void ResetModal()
	{
		// Each Open starts at the General step with no pending uploads and the spinner showing.
		// The StateHasChanged call shows the spinner before the awaited JavaScript and service
		// calls.
		_currentApplicationWizardStep = ApplicationWizardStep.General;

		_application = null;
		_pendingUploads = new PendingUploads();
		_isLoading = true;
		StateHasChanged();
	}

	private async Task HandleWizardStepClick(ApplicationWizardStep wizardStep)
	{
		_currentApplicationWizardStep = wizardStep;

		await JsRuntime.InvokeVoidAsync("sp.scrollToTopOfModal");

		StateHasChanged();
	}

	private async Task HandlePreviousClick()
	{
		// Steps by one on the enum's underlying value, so this depends on the wizard steps being
		// declared in order with consecutive values.
		_currentApplicationWizardStep--;

		await JsRuntime.InvokeVoidAsync("sp.scrollToTopOfModal");

		StateHasChanged();
	}

	private async Task HandleNextClick()
	{
		_currentApplicationWizardStep++;

		await JsRuntime.InvokeVoidAsync("sp.scrollToTopOfModal");

		StateHasChanged();
	}

	protected override async Task HandleSave()
	{
		try
		{
			// Uploads run before validation so that files picked in the wizard count as attached.
			// If the upload did not finish, nothing is validated or saved. This return skips the
			// final StateHasChanged, but finally still clears _isSaving.
			if (!await UploadPendingFiles())
			{
				return;
			}

			if (!_editContext.Validate())
			{
				// When input is invalid, nothing is posted and the issues dialog lists the
				// EditContext's messages.
				await _validationIssuesModal.Open(_editContext);
			}
			else
			{
				_isSaving = true;
				// Re-renders before the POST so the Save button shows "Saving..." while the
				// request runs.
				StateHasChanged();

				// EnsureSuccessStatusCode turns a non-success response into an exception, which
				// the catch turns into a reload of /error.
				var request = new SaveWaterSupplyLicenseApplicationRequest
				{
					WaterSupplyLicenseApplication = _application
				};

				(await HttpClient.PostAsJsonAsync("watersupplylicenseapplication/save", request))
					.EnsureSuccessStatusCode();

				// Save leaves the wizard open and reports success through the notification
				// callback.
				await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs
				{
					Title = "Success",
					Message = $"Your updates have been saved successfully."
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
			_isSaving = false;
		}

		StateHasChanged();
	}

	protected override async Task HandleSubmit()
	{
		try
		{
			if (!await UploadPendingFiles())
			{
				return;
			}

			if (!_editContext.Validate())
			{
				await _validationIssuesModal.Open(_editContext);
			}
			else
			{
				_isSubmitting = true;
				StateHasChanged();

				var request = new SubmitWaterSupplyLicenseApplicationRequest
				{
					WaterSupplyLicenseApplication = _application
				};

				(await HttpClient.PostAsJsonAsync("watersupplylicenseapplication/submit", request))
					.EnsureSuccessStatusCode();

				// After a successful submit, the wizard is hidden and the submitted-confirmation
				// dialog is shown in its place.
				await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationWizardModal", false);
				await JsRuntime.InvokeVoidAsync("spShared.showModal", "recordSubmittedSuccessfullyModal", true);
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

		StateHasChanged();
	}

	/// <summary>
	/// Uploads the pending files in chunks before Save or Submit validates the application, as the
	/// pending-upload notices promise, so that a chosen Site Plan counts as uploaded. True when
	/// there was nothing to upload or the upload job completed; otherwise the upload dialog stays
	/// open with its reasons.
	/// </summary>
	private async Task<bool> UploadPendingFiles()
	{
		// Pairs each chosen file with the name of its file type and drops empty slots. For
		// example, a Site Plan plus two other files and no acknowledgments give three pairs: the
		// Site Plan with "Site Plan", and each other file with "Other".
		var pendingUploads = new[]
			{
				(_pendingUploads.SitePlan, "Site Plan"),
				(_pendingUploads.DistributorAcknowledgment, DistributorAcknowledgmentFileType),
				(_pendingUploads.ParticipationEquivalentAllocationAcknowledgment, ParticipationEquivalentAllocationAcknowledgmentFileType)
			}
			.Concat(_pendingUploads.OtherFiles.Select(o => (o, "Other"))).Where(p => p.Item1 != null).ToList();

		if (!pendingUploads.Any())
		{
			return true;
		}

		// Every File gets the same list of all browser files in this batch.
		var browserFiles = pendingUploads.Select(p => p.Item1.File).ToList();
		_uploadFiles = pendingUploads.Select(p => new File
		{
			ApplicationId = _application.Id,
			ApplicationFileTypeValueId = ApplicationState.WaterSupplyLicenseApplicationFileTypeValues.First(v => v.Value == p.Item2).Id,
			BrowserFile = p.Item1.File,
			PendingFileUploads = browserFiles
		}).ToList();
		_isUploadComplete = false;

		// The result depends on whether HandleUploadFilesComplete ran before this await returned.
		// If it did not, _isUploadComplete is still false and Save or Submit stops.
		await _applicationUploadFileModal.Open(_uploadFiles);

		return _isUploadComplete;
	}

	/// <summary>
	/// Hides the upload dialog and puts each uploaded file on the application as the API now holds
	/// it (under its temporary id), a signed acknowledgment form also in its acknowledgment's field.
	/// Uploaded files leave the pending uploads; any not uploaded (a cancel) stay pending.
	/// </summary>
	private async Task HandleUploadFilesComplete()
	{
		_isUploadComplete = true;

		await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationUploadFileModal", false);

		// Only files whose status is Complete are recorded; the rest stay pending for the next
		// Save or Submit.
		var uploadedFiles = _uploadFiles.Where(f => f.UploadStatus == FileUploadStatusEnum.Complete).ToList();

		foreach (var file in uploadedFiles)
		{
			var fileTypeValue = ApplicationState.WaterSupplyLicenseApplicationFileTypeValues.First(v => v.Id == file.ApplicationFileTypeValueId);
			// The record's Id is the upload's TemporaryFileId. For "plan.pdf", Filename becomes
			// "plan", and the extension comes from FileSharedUtil.GetFileExtension.
			var applicationFile = new WaterSupplyLicenseApplicationFile
			{
				Id = file.TemporaryFileId,
				WaterSupplyLicenseApplicationId = file.ApplicationId,
				WaterSupplyLicenseApplicationFileTypeValueId = fileTypeValue.Id,
				WaterSupplyLicenseApplicationFileTypeValue = fileTypeValue,
				Filename = Path.GetFileNameWithoutExtension(file.BrowserFile.Name),
				FileExtension = FileSharedUtil.GetFileExtension(file.BrowserFile.Name, false),
				FileSizeInBytes = file.BrowserFile.Size,
				DateUploaded = DateTime.UtcNow
			};

			_application.WaterSupplyLicenseApplicationFiles.Add(applicationFile);

			// Acknowledgment forms are matched by file type name, using the same constants that
			// UploadPendingFiles used to build the upload.
			if (fileTypeValue.Value == DistributorAcknowledgmentFileType)
			{
				_application.DistributorAcknowledgmentHandwrittenSignatureFile = applicationFile;
			}
			else if (fileTypeValue.Value == ParticipationEquivalentAllocationAcknowledgmentFileType)
			{
				_application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile = applicationFile;
			}
		}

		// A pending upload is kept only if no completed file holds the same browser file
		// reference. For example, if the Site Plan and one of two other files completed, the
		// rebuilt set has no Site Plan and one other file left.
		PendingUpload StillPending(PendingUpload pendingUpload) =>
			pendingUpload != null && !uploadedFiles.Any(f => f.BrowserFile == pendingUpload.File) ? pendingUpload : null;

		// A new PendingUploads instance replaces the old one, and the wizard receives it on the
		// next render.
		_pendingUploads = new PendingUploads
		{
			SitePlan = StillPending(_pendingUploads.SitePlan),
			DistributorAcknowledgment = StillPending(_pendingUploads.DistributorAcknowledgment),
			ParticipationEquivalentAllocationAcknowledgment = StillPending(_pendingUploads.ParticipationEquivalentAllocationAcknowledgment),
			OtherFiles = _pendingUploads.OtherFiles.Where(o => StillPending(o) != null).ToList()
		};
	}

	private WaterSupplyLicenseApplication CreateNewWaterSupplyLicenseApplication()
	{
		// Prefills the owner's name, company, address and phone from the signed-in user's claims.
		// The new Guid is also the ApplicationId that uploaded files carry.
		var newWaterSupplyLicenseApplication = new WaterSupplyLicenseApplication
		{
			Id = Guid.NewGuid(),
			PropertyOwnerName = UserClaim.Name,
			PropertyCompanyName = UserClaim.Company,
			PropertyOwnerAddressStreetAddress = UserClaim.StreetAddress,
			PropertyOwnerAddressCity = UserClaim.City,
			PropertyOwnerAddressStateCode = UserClaim.State,
			PropertyOwnerAddressZipCode = UserClaim.PostalCode,
			PropertyOwnerPhoneNumber = UserClaim.PhoneNumber
		};

		// A new application starts with one "Not Submitted" status record, built by the base class
		// for this id.
		newWaterSupplyLicenseApplication.WaterSupplyLicenseApplicationStatuses.Add(
			GenerateWaterSupplyLicenseApplicationStatusRecord(newWaterSupplyLicenseApplication.Id, "Not Submitted"));

		return newWaterSupplyLicenseApplication;
	}
}
