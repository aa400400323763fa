using System.Net;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    public class StubInPermitApplicationService : IStubInPermitApplicationService
    {
        private readonly HttpClient _httpClient;

        public StubInPermitApplicationService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<StubInPermitApplication> GetById(Guid applicationId)
        {
            var response = await _httpClient.PostAsJsonAsync("stubinpermitapplication/getbyid", new GetStubInPermitApplicationByIdRequest { StubInPermitApplicationId = applicationId });

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            response.EnsureSuccessStatusCode();

            return (await response.Content.ReadFromJsonAsync<GetStubInPermitApplicationByIdResponse>()).StubInPermitApplication;
        }
    }
}
