/*
 * One dated entry in a file's status history, linking the file by id to a status lookup row; the
 * entry with the latest Date counts as current.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationFileStatus
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        public Guid WaterSupplyLicenseApplicationFileId { get; set; }

        [Required]
        public DateTime Date { get; set; }

        /// <summary>
        /// ForeignKey names the required id below as this navigation's key.
        /// </summary>
        [ForeignKey("WaterSupplyLicenseApplicationFileStatusValueId")]
        public WaterSupplyLicenseApplicationFileStatusValue WaterSupplyLicenseApplicationFileStatusValue { get; set; }

        [Required]
        public Guid WaterSupplyLicenseApplicationFileStatusValueId { get; set; }
    }
}
