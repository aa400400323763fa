/*
 * Request that names an application by Guid and the AcknowledgmentType of form to fetch.
 */
using BELMEZA.SP.Shared.Enums;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    public class GetAcknowledgmentFormRequest
    {
        public Guid WaterSupplyLicenseApplicationId { get; set; }

        public AcknowledgmentType AcknowledgmentType { get; set; }
    }
}
