namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request
{
    public class AddWaterSupplyLicenseEstimateRequest
    {
        public global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseEstimate WaterSupplyLicenseEstimate { get; set; }
    }
}
