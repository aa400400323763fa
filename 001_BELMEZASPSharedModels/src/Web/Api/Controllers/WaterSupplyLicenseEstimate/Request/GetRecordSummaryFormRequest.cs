namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request
{
    public class GetRecordSummaryFormRequest
    {
        public Guid WaterSupplyLicenseEstimateId { get; set; }
    }
}
