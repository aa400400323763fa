/*
 * Adds a sequence of estimate DTOs, one page, to the callback base.
 */
using BELMEZA.SP.Shared.Models.DTOs;
namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates._Base;

public class EstimateRecordsBase : EstimateBase
{
    [Parameter]
    public IEnumerable<WaterSupplyLicenseEstimateDTO> PageOfRecords { get; set; } = default!;

}
