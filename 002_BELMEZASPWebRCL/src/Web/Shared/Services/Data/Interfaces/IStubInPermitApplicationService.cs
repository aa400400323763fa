/*
 * Fetches a stub-in permit application by id; StubInPermitApplicationService implements it.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Web.Shared.Services.Data.Interfaces
{
    public interface IStubInPermitApplicationService
    {
        Task<StubInPermitApplication> GetById(Guid applicationId);
    }
}
