namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response
{
    public class GetRecordSummaryFormResponse
    {
        public byte[] RecordSummaryForm { get; set; }
    }
}
