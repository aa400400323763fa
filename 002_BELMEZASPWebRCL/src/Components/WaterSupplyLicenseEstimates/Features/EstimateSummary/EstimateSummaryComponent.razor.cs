/*
 * Shows a summary of a water supply license estimate. On first initialization it looks up the
 * estimate's tap size in the shared application state by id, so the summary works from the
 * matching TapSizeValue object rather than the stored id alone.
 */
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;
using BELMEZA.SP.Web.Shared.Extensions;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input._Base;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Shared;
using BELMEZA.SP.Web.RCL.Components.Shared.Controls;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Shared.Notices;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Features.EstimateSummary;

public partial class EstimateSummaryComponent : ComponentBase
{
    //  Private Properties
    #region Injects

    [Inject] private IApplicationState _applicationState { get; set; } = default!;

    #endregion

    //  Parameters
    #region Parameters

    [Parameter] public WaterSupplyLicenseEstimate Estimate { get; set; } = default!;
    [Parameter] public bool IsShowAgreements { get; set; } = default!;

    #endregion

    //  Lifecycle Methods
    #region Lifecycle Methods
    protected override void OnInitialized()
    {
        // Clearing the tap size first means an estimate with no tap size id ends up with no tap
        // size object, even if one was set earlier. This changes the passed-in estimate itself.
        Estimate.TapSizeValue = null;
        if (Estimate.TapSizeValueId.HasValue)
            Estimate.TapSizeValue = _applicationState.TapSizeValues.Where(x => x.Id == Estimate.TapSizeValueId!.Value).FirstOrDefault();
    }

    #endregion
}
