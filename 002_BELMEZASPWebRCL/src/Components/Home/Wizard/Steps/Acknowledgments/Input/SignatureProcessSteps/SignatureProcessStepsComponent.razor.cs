using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps._Base;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps
{
    public partial class SignatureProcessStepsComponent : ComponentBase
    {
        #region Parameters

        /// <summary>
        /// The acknowledgment type for this component.
        /// </summary>
        [Parameter] public required AcknowledgmentType AcknowledgmentType { get; set; }

        /// <summary>
        /// The signature type for this component.
        /// </summary>
        [Parameter] public required SignatureType SelectedSignatureType { get; set; }

        /// <summary>
        /// The water supply license application.
        /// </summary>
        [Parameter] public required WaterSupplyLicenseApplication Application { get; set; }

        /// <summary>
        /// Handles opening the download application file modal.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        #endregion
    }
}
