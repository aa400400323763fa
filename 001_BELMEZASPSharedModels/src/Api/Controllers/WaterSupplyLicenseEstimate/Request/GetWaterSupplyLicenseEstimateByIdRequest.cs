/*
 * Request carrying only the Guid of the estimate to fetch.
 */
namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request
{
    public class GetWaterSupplyLicenseEstimateByIdRequest
    {
        public Guid WaterSupplyLicenseEstimateId { get; set; }
    }
}
