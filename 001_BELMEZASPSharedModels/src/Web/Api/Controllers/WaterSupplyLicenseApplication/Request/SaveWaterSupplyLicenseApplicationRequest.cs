namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    public class SaveWaterSupplyLicenseApplicationRequest
    {
        public global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplication WaterSupplyLicenseApplication { get; set; }
    }
}
