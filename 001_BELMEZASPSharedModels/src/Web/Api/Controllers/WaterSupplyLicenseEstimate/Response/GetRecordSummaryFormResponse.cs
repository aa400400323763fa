namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response
{
    public class GetRecordSummaryFormResponse
    {
        public byte[] RecordSummaryForm { get; set; }

        /// <summary>
        /// The estimate's address, for the name of the downloaded file.
        /// </summary>
        public string PropertyAddressLine1 { get; set; }
    }
}
