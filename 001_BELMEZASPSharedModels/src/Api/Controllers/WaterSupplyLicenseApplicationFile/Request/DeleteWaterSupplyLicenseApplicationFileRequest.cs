namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
    /// <summary>
    /// Has no members, so nothing is sent in the body.
    /// </summary>
    public class DeleteWaterSupplyLicenseApplicationFileRequest
    {
    }
}
