/*
 * Wraps one application entity, qualified because the bare name resolves to the enclosing
 * namespace.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response
{
    public class GetWaterSupplyLicenseApplicationByIdResponse
    {
        public Entities.Database.SP.WaterSupplyLicenseApplication WaterSupplyLicenseApplication { get; set; }
    }
}
