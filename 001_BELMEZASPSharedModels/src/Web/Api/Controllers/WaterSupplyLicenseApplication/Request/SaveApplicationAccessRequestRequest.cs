using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    /// <summary>
    /// A request for access to an application that someone else submitted.
    /// </summary>
    public class SaveApplicationAccessRequestRequest
    {
        [Required(ErrorMessage = "Property address is required.")]
        [MaxLength(50)]
        public string PropertyAddressLine1 { get; set; }

        [Required(ErrorMessage = "Name of the person who submitted the application is required.")]
        [MaxLength(50)]
        public string NameOfPersonWhoSubmitted { get; set; }
    }
}
