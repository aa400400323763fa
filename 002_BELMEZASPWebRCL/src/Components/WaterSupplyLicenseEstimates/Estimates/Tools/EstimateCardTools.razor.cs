/*
 * Parameters for the tool controls of one estimate: the estimate DTO, a table-or-card flag, and
 * three Guid callbacks for summary, download and deletion confirmation.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates._Base;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates.Tools;

public partial class EstimateCardTools : ComponentBase
{
    [Parameter]
    public bool IsTableView { get; set; }

    /// <summary>
    /// Marked default! to skip an initializer, so a parent must supply it.
    /// </summary>
    [Parameter]
    public WaterSupplyLicenseEstimateDTO WaterSupplyLicenseEstimateDTO { get; set; } = default!;

    [Parameter]
    public EventCallback<Guid> HandleOpenWaterSupplyLicenseEstimateSummaryModal { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleDownloadWaterSupplyLicenseEstimateRecordSummary { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleOpenWaterSupplyLicenseEstimateDeletionConfirmationModal { get; set; }
}
