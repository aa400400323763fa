using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps._Base
{
    /// <summary>
    /// Shared parameters and services for the handwritten and electronic signature step components.
    /// </summary>
    public class SignatureProcessStepsBase : ComponentBase
    {
        #region Injected Variables

        [Inject] protected ILogger<SignatureProcessStepsBase> Logger { get; set; } = default!;
        [Inject] protected NavigationManager Navigation { get; set; } = default!;
        /// <summary>
        /// Used for the download and file dialog interop calls; these fail during prerendering, so
        /// they only run from user events.
        /// </summary>
        [Inject] protected IJSRuntime JsRuntime { get; set; } = default!;

        #endregion

        #region Parameters

        /// <summary>
        /// The acknowledgment type for this component.
        /// </summary>
        [Parameter] public required AcknowledgmentType AcknowledgmentType { get; set; }

        /// <summary>
        /// Gets or sets the water supply license application
        /// for this component.
        /// </summary>
        [Parameter] public required WaterSupplyLicenseApplication Application { get; set; }

        #endregion
    }
}
