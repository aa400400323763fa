/*
 * Declares the parameters of a Blazor component for one acknowledgment's signature choice: its
 * acknowledgment type, the selected signature type with a change callback, the application, and an
 * optional file-modal callback.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Shared
{
    public partial class SignatureFormGroup : ComponentBase
    {
        [Parameter] public required AcknowledgmentType AcknowledgmentType { get; set; }
        [Parameter] public required SignatureType SelectedSignatureType { get; set; }
        /// <summary>
        /// Sends a newly chosen SignatureType up to the parent, which supplies
        /// SelectedSignatureType.
        /// </summary>
        [Parameter] public required EventCallback<SignatureType> HandleSignatureTypeChanged { get; set; }
        [Parameter] public required WaterSupplyLicenseApplication Application { get; set; }
        /// <summary>
        /// Not required, so a parent may omit it.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
    }
}
