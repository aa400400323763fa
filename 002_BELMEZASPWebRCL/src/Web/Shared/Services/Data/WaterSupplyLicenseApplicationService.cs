using System.Net;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    /// <summary>
    /// Reads water supply license applications from the API. A record that is not found comes back
    /// as null.
    /// </summary>
    public class WaterSupplyLicenseApplicationService : IWaterSupplyLicenseApplicationService
    {
        private readonly HttpClient _httpClient;

        public WaterSupplyLicenseApplicationService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<WaterSupplyLicenseApplication> GetById(Guid applicationId)
        {
            var response = await _httpClient.PostAsJsonAsync("watersupplylicenseapplication/getbyid", new GetWaterSupplyLicenseApplicationByIdRequest { WaterSupplyLicenseApplicationId = applicationId });

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            response.EnsureSuccessStatusCode();

            return (await response.Content.ReadFromJsonAsync<GetWaterSupplyLicenseApplicationByIdResponse>()).WaterSupplyLicenseApplication;
        }

        public async Task<byte[]> GetAcknowledgmentForm(Guid applicationId, AcknowledgmentType acknowledgmentType)
        {
            var response = await _httpClient.PostAsJsonAsync("watersupplylicenseapplication/getacknowledgmentform", new GetAcknowledgmentFormRequest { WaterSupplyLicenseApplicationId = applicationId, AcknowledgmentType = acknowledgmentType });

            response.EnsureSuccessStatusCode();

            return (await response.Content.ReadFromJsonAsync<GetAcknowledgmentFormResponse>()).AcknowledgmentForm;
        }
    }
}
