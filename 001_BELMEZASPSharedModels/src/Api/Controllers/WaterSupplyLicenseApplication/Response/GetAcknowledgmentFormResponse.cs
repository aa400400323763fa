/*
 * Response holding the acknowledgment form as a raw byte array.
 */
namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response
{
    public class GetAcknowledgmentFormResponse
    {
        public byte[] AcknowledgmentForm { get; set; }
    }
}
