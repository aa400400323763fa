namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    public class GetRecordSummaryFormRequest
    {
        public Guid WaterSupplyLicenseApplicationId { get; set; }
    }
}
