/*
 * Holds the parameters for a list of uploaded application files: the files, whether deletion is
 * offered, the download and messages callbacks, and the deletion confirmation modal. It has no
 * logic of its own. Its callbacks and modal match UploadedFile's parameters, and its delete flag
 * there is named IsDisplayDelete.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Uploads
{
    public partial class UploadedFiles
    {
        #region Properties & Variables

        [Parameter]
        public List<WaterSupplyLicenseApplicationFile> UploadedApplicationFiles { get; set; }

        [Parameter]
        public bool IsDisplayFileDelete { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

        [Parameter]
        public ApplicationFileDeletionConfirmationModal ApplicationFileDeletionConfirmationModal { get; set; }

        #endregion
    }
}
