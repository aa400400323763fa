using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input._Base;

/// <summary>
/// Child inputs read the estimate from the CascadingValue in InputComponent.razor instead of a direct
/// parameter.
/// </summary>
public class WaterSupplyLicenseEstimateInputBase : ComponentBase
{
    //  Parameters
    #region Parameters

    [CascadingParameter] public WaterSupplyLicenseEstimate Estimate { get; set; } = default!;

    #endregion
}
