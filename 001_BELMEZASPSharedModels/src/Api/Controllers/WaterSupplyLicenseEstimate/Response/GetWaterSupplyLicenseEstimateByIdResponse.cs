/*
 * Wraps one estimate entity, qualified because the bare name resolves to the enclosing namespace.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response
{
    public class GetWaterSupplyLicenseEstimateByIdResponse
    {
        public Entities.Database.SP.WaterSupplyLicenseEstimate WaterSupplyLicenseEstimate { get; set; }
    }
}
