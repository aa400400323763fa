/*
 * Fetches a water supply license application by id, and the file bytes of its acknowledgment form
 * of a given type.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Web.Shared.Services.Data.Interfaces
{
    public interface IWaterSupplyLicenseApplicationService
    {
        Task<WaterSupplyLicenseApplication> GetById(Guid applicationId);

        Task<byte[]> GetAcknowledgmentForm(Guid applicationId, AcknowledgmentType acknowledgmentType);
    }
}
