/*
 * A wizard step component that adds one event parameter for handing an application file up to its
 * parent.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Review
{
    public partial class ReviewWizardStep : WizardStepBase
    {
        #region Properties
        /// <summary>
        /// The parent supplies this through Blazor binding; invoking it while unassigned completes
        /// without doing anything.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
        #endregion
    }
}
