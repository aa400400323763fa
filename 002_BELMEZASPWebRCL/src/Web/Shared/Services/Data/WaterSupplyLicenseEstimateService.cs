using System.Net;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    public class WaterSupplyLicenseEstimateService : IWaterSupplyLicenseEstimateService
    {
        private readonly HttpClient _httpClient;

        public WaterSupplyLicenseEstimateService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<WaterSupplyLicenseEstimate> GetById(Guid estimateId)
        {
            var response = await _httpClient.PostAsJsonAsync("watersupplylicenseestimate/getbyid", new GetWaterSupplyLicenseEstimateByIdRequest { WaterSupplyLicenseEstimateId = estimateId });

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            response.EnsureSuccessStatusCode();

            return (await response.Content.ReadFromJsonAsync<GetWaterSupplyLicenseEstimateByIdResponse>()).WaterSupplyLicenseEstimate;
        }
    }
}
