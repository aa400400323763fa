/*
 * Code-behind for the estimate input form. It receives the estimate, edit context and submit
 * callback from its parent. When a county, legal description type or water use type selection
 * changes, it resets the estimate fields tied to that choice, passing the shared application state
 * to the resets that take it.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Input;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using BELMEZA.SP.Web.Shared.Extensions;
using BELMEZA.SP.Web.Shared.State.Interfaces;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input;

public partial class InputComponent : ComponentBase
{
    //  Private Properties
    #region Injects

    [Inject] private IApplicationState _applicationState { get; set; } = default!;

    #endregion

    //  Parameters
    #region Parameters

    [Parameter] public WaterSupplyLicenseEstimate Estimate { get; set; } = default!;
    [Parameter] public EditContext EditContext { get; set; } = default!;
    [Parameter] public EventCallback HandleSubmit { get; set; } = default!;

    #endregion

    //  Event Handlers
    #region Event Handlers
    protected void OnCountyValueChanged()
    {
        // Changing the county resets the property address on the estimate.
        Estimate.ResetPropertyAddress(_applicationState);
    }

    protected void OnLegalDescriptionTypeValueChanged()
    {
        Estimate.ResetLegalDescription();
    }
    protected void OnWaterUseTypeValueChanged()
    {
        Estimate.ResetWaterUse(_applicationState);
    }

    protected void OnInputLostFocus()
    {
        // Re-renders when an input loses focus so the form shows the values it edited.
        StateHasChanged();
    }

    #endregion
}
