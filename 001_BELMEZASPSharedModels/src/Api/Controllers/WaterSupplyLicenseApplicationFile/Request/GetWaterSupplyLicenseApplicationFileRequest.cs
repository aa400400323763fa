/*
 * Request naming a file to fetch; a null or blank FileName fails with the given message.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
    public class GetWaterSupplyLicenseApplicationFileRequest
    {
        [Required(ErrorMessage = "FileName is required.")]
        public string FileName { get; set; }
    }
}
