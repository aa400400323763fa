/*
 * Fetches a stub-in permit application by posting its id to the API's getbyid route through
 * DataServiceBase.Post and unwrapping the response.
 */
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    public class StubInPermitApplicationService : DataServiceBase, IStubInPermitApplicationService
    {
        public StubInPermitApplicationService(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// A 404 makes Post return null, and ?. turns that into a null application; any other
        /// failing status throws from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<StubInPermitApplication> GetById(Guid applicationId) =>
            (await Post<GetStubInPermitApplicationByIdResponse>("stubinpermitapplication/getbyid", new GetStubInPermitApplicationByIdRequest { StubInPermitApplicationId = applicationId }))?.StubInPermitApplication;
    }
}
