/*
 * One dated entry in an application's status history, linking the application by id to a status
 * lookup row; the entry with the latest Date counts as current.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationStatus
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        public Guid WaterSupplyLicenseApplicationId { get; set; }

        [Required]
        public DateTime Date { get; set; }

        /// <summary>
        /// ForeignKey names the required id below as this navigation's key.
        /// </summary>
        [ForeignKey("WaterSupplyLicenseApplicationStatusValueId")]
        public WaterSupplyLicenseApplicationStatusValue WaterSupplyLicenseApplicationStatusValue { get; set; }

        [Required]
        public Guid WaterSupplyLicenseApplicationStatusValueId { get; set; }
    }
}
