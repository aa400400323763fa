/*
 * Fetches water supply license application data by posting request objects to the API's
 * watersupplylicenseapplication routes through DataServiceBase.Post, then reading one property of
 * each response. The two methods treat a 404 differently: GetById passes it on as null, while
 * GetAcknowledgmentForm turns it into an exception.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    public class WaterSupplyLicenseApplicationService : DataServiceBase, IWaterSupplyLicenseApplicationService
    {
        public WaterSupplyLicenseApplicationService(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// A 404 gives a null response, which ?. turns into a null application; any other failing
        /// status throws HttpRequestException from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<WaterSupplyLicenseApplication> GetById(Guid applicationId) =>
            (await Post<GetWaterSupplyLicenseApplicationByIdResponse>("watersupplylicenseapplication/getbyid", new GetWaterSupplyLicenseApplicationByIdRequest { WaterSupplyLicenseApplicationId = applicationId }))?.WaterSupplyLicenseApplication;

        /// <summary>
        /// The form is made from a stored application; one that is not stored throws.
        /// </summary>
        public async Task<byte[]> GetAcknowledgmentForm(Guid applicationId, AcknowledgmentType acknowledgmentType) =>
            (await Post<GetAcknowledgmentFormResponse>("watersupplylicenseapplication/getacknowledgmentform", new GetAcknowledgmentFormRequest { WaterSupplyLicenseApplicationId = applicationId, AcknowledgmentType = acknowledgmentType })
                ?? throw new InvalidOperationException($"Water supply license application with id {applicationId} not found.")).AcknowledgmentForm;
    }
}
