using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.File;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps.Shared;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Dropzone;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;
using BELMEZA.SP.Web.RCL.Shared.SVGs;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using BELMEZA.SP.Shared.Client.Utility;
using System.Text;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps
{
    public partial class HandwrittenSignatureProcessSteps : SignatureProcessStepsBase
    {
        #region Private Member Variables

        /// <summary>
        /// Drives the "Downloading" text in place of the link; it is reset in a finally block so a
        /// failed download never leaves the link hidden.
        /// </summary>
        private bool _isDownloading;
        /// <summary>
        /// Used as the HTML id of the hidden InputFile so OpenFileBrowseDialog can find it from
        /// JavaScript; random per instance so two of these components on one page, one per
        /// acknowledgment type, are unlikely to share an id.
        /// </summary>
        private int _inputFileId;

        /// <summary>
        /// Null means nothing has been picked since the dialog was last opened or the pending file
        /// was removed; the markup shows errors only when this is set and not all files are valid.
        /// </summary>
        private InputFileCollectionValidationResult? _inputFileCollectionValidationResult;
        /// <summary>
        /// Held in the wizard's pending uploads until Save or Submit uploads it, as the markup tells
        /// the user; it is set only after validation passes.
        /// </summary>
        private IBrowserFile? _fileToUpload
        {
            get => (AcknowledgmentType == AcknowledgmentType.Distributor ? PendingUploads.DistributorAcknowledgment : PendingUploads.ParticipationEquivalentAllocationAcknowledgment)?.File;
            set
            {
                var pendingUpload = value == null ? null : new PendingUpload(value);
                if (AcknowledgmentType == AcknowledgmentType.Distributor) PendingUploads.DistributorAcknowledgment = pendingUpload;
                else PendingUploads.ParticipationEquivalentAllocationAcknowledgment = pendingUpload;
            }
        }

        /// <summary>
        /// Cache for UploadedHandwrittenSignatureFile; while it stays null the getter re-reads the
        /// application on every render.
        /// </summary>
        private WaterSupplyLicenseApplicationFile? _uploadedHandwrittenSignatureFile;

        #endregion

        #region Injected Variables

        [Inject] private IWaterSupplyLicenseApplicationService _waterSupplyLicenseApplicationService { get; set; } = default!;

        #endregion

        #region Parameters

        /// <summary>
        /// Handles opening the download application file modal.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        /// <summary>
        /// The wizard's files waiting for Save or Submit.
        /// </summary>
        [CascadingParameter] public PendingUploads PendingUploads { get; set; } = default!;

        #endregion

        #region Lifecycle Methods

        /// <summary>
        /// Initializes the component on first render.
        /// </summary>
        protected override void OnInitialized()
        {
            // Generate a random ID number that will be used for
            // our input file.
            Random random = new Random();
            // Range is 1 to 9999 inclusive, since the upper bound of Random.Next is exclusive.
            _inputFileId = random.Next(1, 10000);
        }

        #endregion

        #region Computed Properties

        /// <summary>
        /// Determines if the handwritten signature file is downloaded.
        /// </summary>
        private bool IsHandwrittenSignatureFileDownloaded
        {
            get
            {
                // Only the two acknowledgment types are checked; any other type reports not
                // downloaded.
                if (AcknowledgmentType == AcknowledgmentType.Distributor && Application.DistributorAcknowledgmentHandwrittenSignatureFileIsDownloaded)
                {
                    return true;
                }
                else if (AcknowledgmentType == AcknowledgmentType.ParticipationEquivalentAllocation && Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFileIsDownloaded)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the uploaded handwritten signature file.
        /// </summary>
        private WaterSupplyLicenseApplicationFile? UploadedHandwrittenSignatureFile
        {
            get
            {
                if (_uploadedHandwrittenSignatureFile == null)
                {
                    // Any type other than Distributor reads the participation equivalent
                    // allocation file.
                    _uploadedHandwrittenSignatureFile = AcknowledgmentType == AcknowledgmentType.Distributor
                                                            ? Application.DistributorAcknowledgmentHandwrittenSignatureFile
                                                            : Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile;
                }
                return _uploadedHandwrittenSignatureFile;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the click event to download the acknowledgment form.
        /// </summary>
        private async Task HandleDownloadAcknowledgmentForm()
        {
            try
            {
                // Set before the await so the render during the service call already shows
                // "Downloading".
                _isDownloading = true;

                // Fetch the acknowledgment form
                byte[] acknowledgmentFormBytes = await _waterSupplyLicenseApplicationService.GetAcknowledgmentForm(Application.Id, AcknowledgmentType);

                // Create a memory stream
                using MemoryStream acknowledgmentFormMemoryStream = new MemoryStream(acknowledgmentFormBytes);

                // Create a DotNetStreamReference
                using DotNetStreamReference acknowledgmentFormStreamReference = new DotNetStreamReference(acknowledgmentFormMemoryStream);

                // Generate filename
                StringBuilder filenameStringBuilder = new StringBuilder("BELMEZA Water Supply License Application - " + Application.PropertyAddressLine1 + " - ");
                // Any type other than Distributor is named as the participation equivalent
                // allocation form.
                if (AcknowledgmentType == AcknowledgmentType.Distributor)
                {
                    filenameStringBuilder.Append("Distributor Acknowledgment");
                }
                else
                {
                    filenameStringBuilder.Append("Participation Equivalent Allocation Acknowledgment");
                }
                filenameStringBuilder.Append(".pdf");

                // Invoke JavaScript to download the file
                await JsRuntime.InvokeVoidAsync("window.downloadFileFromStream", filenameStringBuilder.ToString(), acknowledgmentFormStreamReference);

                // Update our entity
                if (AcknowledgmentType == AcknowledgmentType.Distributor)
                {
                    // Set only after the JavaScript call returns, so a failed download leaves the
                    // step unmarked; this drives the Download check mark.
                    Application.DistributorAcknowledgmentHandwrittenSignatureFileIsDownloaded = true;
                }
                else
                {
                    Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFileIsDownloaded = true;
                }

            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                // The true argument forces a full page load rather than client-side routing.
                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                _isDownloading = false;
            }
        }

        /// <summary>
        /// Opens the file browse dialog.
        /// </summary>
        private async Task OpenFileBrowseDialog()
        {
            // Null out variables not being used anymore
            _inputFileCollectionValidationResult = null;
            // Cleared before the dialog opens so a cancelled pick leaves no stale pending file or
            // error message.
            _fileToUpload = null;

            // Open the input file
            await JsRuntime.InvokeVoidAsync("sp.openInputFileBrowseDialog", _inputFileId);
        }

        /// <summary>
        /// Handles the logic to remove an uploaded file.
        /// </summary>
        private void HandleRemoveUpload()
        {
            // Null out any error state
            _inputFileCollectionValidationResult = null;

            // We clicked trash icon so we must want to remove
            // the file
            _fileToUpload = null;
        }

        /// <summary>
        /// Handles logic when the input file changes.
        /// </summary>
        /// <param name="e">The input file change event args.</param>
        private async Task OnInputFileChange(InputFileChangeEventArgs e)
        {
            // We clicked the file browse dialog button now we
            // need to validate the user's selection
            _inputFileCollectionValidationResult = WaterSupplyLicenseFileClientUtil.ValidateBrowserFiles(e.GetMultipleFiles(10));

            // An invalid selection leaves _fileToUpload null, because it was cleared when the
            // dialog opened.
            if (_inputFileCollectionValidationResult.IsAllInputFilesAreValid)
            {
                // e.File is the first selected file; the input accepts one PDF, but up to 10 files
                // are passed to validation. It is read now, as the input leaves with the step.
                _fileToUpload = await BufferedBrowserFile.Read(e.File);
            }

            // Forces a re-render so the pending file or the validation errors show at once.
            StateHasChanged();
        }

        #endregion
    }
}
