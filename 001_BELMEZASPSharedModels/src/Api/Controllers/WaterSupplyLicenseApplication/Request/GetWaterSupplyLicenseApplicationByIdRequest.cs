/*
 * Request carrying only the Guid of the application to fetch.
 */
namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    public class GetWaterSupplyLicenseApplicationByIdRequest
    {
        public Guid WaterSupplyLicenseApplicationId { get; set; }
    }
}
