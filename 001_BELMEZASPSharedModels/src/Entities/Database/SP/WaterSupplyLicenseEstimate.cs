/*
 * Estimate entity sharing the license form fields of WaterSupplyLicenseTableBase, with an optional
 * submitted date and amount. The disclaimer flag must be true to validate, checked by comparing it
 * against the constant IsTrue.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseEstimate : WaterSupplyLicenseTableBase
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        public DateTime? DateSubmitted { get; set; } = null;

        /// <summary>
        /// Range rejects negative amounts; a null estimate skips the check.
        /// </summary>
        [Display(Name = "Estimate")]
        [Range(0, double.MaxValue)]
        public decimal? Estimate { get; set; } = null;

        [JsonIgnore]
        public bool IsTrue { get { return true; } }

        [Compare(nameof(IsTrue), ErrorMessage = "Acknowledgement of disclaimer is required.")]
        public bool IsDisclaimerReadAndAgreedUpon { get; set; } = false;
    }
}
