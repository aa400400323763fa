/*
 * Response model for application files that declares no properties.
 */
namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Response
{
    public class WaterSupplyLicenseApplicationFileResponse
    {
    }
}
