/*
 * Fetches a water supply license estimate by posting its id to the API's
 * watersupplylicenseestimate/getbyid route through DataServiceBase.Post.
 */
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    public class WaterSupplyLicenseEstimateService : DataServiceBase, IWaterSupplyLicenseEstimateService
    {
        public WaterSupplyLicenseEstimateService(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// A 404 comes back from Post as null, and ?. passes that on as a null estimate; any other
        /// failing status throws.
        /// </summary>
        public async Task<WaterSupplyLicenseEstimate> GetById(Guid estimateId) =>
            (await Post<GetWaterSupplyLicenseEstimateByIdResponse>("watersupplylicenseestimate/getbyid", new GetWaterSupplyLicenseEstimateByIdRequest { WaterSupplyLicenseEstimateId = estimateId }))?.WaterSupplyLicenseEstimate;
    }
}
