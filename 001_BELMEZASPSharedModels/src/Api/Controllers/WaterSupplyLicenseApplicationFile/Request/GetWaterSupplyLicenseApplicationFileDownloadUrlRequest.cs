/*
 * Request for a download URL, naming the file; Required rejects null, empty or blank names.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
	public class GetWaterSupplyLicenseApplicationFileDownloadUrlRequest
	{
		[Required]
		public string FileName { get; set; }
	}
}
