/*
 * Response for a chunk upload whose only member is a BadRequestResponse of titled error lists.
 */
using BELMEZA.SP.Shared.Models.Api.Validation;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Response
{
    public class UploadWaterSupplyLicenseApplicationFileChunkResponse
    {
        public BadRequestResponse BadRequestResponse { get; set; }
    }
}
