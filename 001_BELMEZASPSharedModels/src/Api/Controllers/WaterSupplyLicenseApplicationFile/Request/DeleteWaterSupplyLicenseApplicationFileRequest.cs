namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
    /// <summary>
    /// Names the uploaded file to delete.
    /// </summary>
    public class DeleteWaterSupplyLicenseApplicationFileRequest
    {
        public Guid WaterSupplyLicenseApplicationFileId { get; set; }
    }
}
