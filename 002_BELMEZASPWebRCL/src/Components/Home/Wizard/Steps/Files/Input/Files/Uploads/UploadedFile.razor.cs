/*
 * Backs a card for one uploaded application file. Each time parameters are set, it picks an icon
 * from the file extension and formats the byte size with FileUtil. Deletion is not done here: the
 * confirmation modal is passed in by the parent, and this card only opens it with its own file. If
 * opening the modal fails, the error is logged and the user is sent to the error page.
 */
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Uploads
{
    public partial class UploadedFile
    {
        #region Properties & Variables

        [Parameter]
        public WaterSupplyLicenseApplicationFile? ApplicationFile { get; set; }

        [Parameter]
        public bool IsDisplayDelete { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

        [Parameter]
        public ApplicationFileDeletionConfirmationModal ApplicationFileDeletionConfirmationModal { get; set; }

        [Inject]
        private ILogger<UploadedFile> _logger { get; set; }

        [Inject]
        private NavigationManager _navigation { get; set; }

        /// <summary>
        /// Fallback icon, kept when the extension is neither pdf nor xlsx. The checks below ignore
        /// case, so "PDF" or "Xlsx" also pick their icons.
        /// </summary>
        private string? _imagePath = "images/generic-file.svg";
        private string? _fileSizeDisplay;

        #endregion

        protected override void OnParametersSet()
        {
            // Runs for each ApplicationFile passed in, so a reused card shows its new file's icon
            // and size. ApplicationFile must be non-null here.
            if (string.Equals(ApplicationFile.FileExtension, "pdf", StringComparison.CurrentCultureIgnoreCase))
            {
                _imagePath = $"images/pdf.svg";
            }
            else if (string.Equals(ApplicationFile.FileExtension, "xlsx", StringComparison.CurrentCultureIgnoreCase))
            {
                _imagePath = $"images/excel.svg";
            }

            _fileSizeDisplay = FileUtil.GetFileSizeDisplay(ApplicationFile.FileSizeInBytes, 1);
        }

        private async Task HandleOpenApplicationFileDeletionConfirmationModal()
        {
            try
            {
                // Only shows the confirmation dialog for this file. Any deletion happens inside
                // the shared modal.
                await ApplicationFileDeletionConfirmationModal.Open(ApplicationFile);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                // Passing true for forceLoad makes the browser load /error as a full page rather
                // than route to it inside the app.
                _navigation.NavigateTo("/error", true);
            }
        }
    }
}
