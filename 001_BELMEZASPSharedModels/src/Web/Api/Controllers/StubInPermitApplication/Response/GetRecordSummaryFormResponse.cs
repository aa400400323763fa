namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Response
{
    public class GetRecordSummaryFormResponse
    {
        public byte[] RecordSummaryForm { get; set; }
    }
}
