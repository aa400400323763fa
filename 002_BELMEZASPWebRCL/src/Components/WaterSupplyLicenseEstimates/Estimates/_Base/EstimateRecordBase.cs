/*
 * Adds one estimate DTO to the callback base, for single-record components.
 */
using BELMEZA.SP.Shared.Models.DTOs;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates._Base;

public class EstimateRecordBase : EstimateBase
{
    [Parameter]
    public WaterSupplyLicenseEstimateDTO WaterSupplyLicenseEstimateDTO { get; set; } = default!;
}
