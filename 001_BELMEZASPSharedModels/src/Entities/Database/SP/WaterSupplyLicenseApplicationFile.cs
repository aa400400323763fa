/*
 * Represents one file uploaded to an application, with name, extension and size inherited from
 * FileBase. The file is tied to its application by id, optionally typed through a lookup row, and
 * has its own status and message histories. The current status value is read from the latest-dated
 * status entry.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationFile : FileBase
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        public Guid WaterSupplyLicenseApplicationId { get; set; }

        /// <summary>
        /// Nullable; an untyped file never counts as the Site Plan that application validation
        /// looks for.
        /// </summary>
        public Guid? WaterSupplyLicenseApplicationFileTypeValueId { get; set; }

        [ForeignKey("WaterSupplyLicenseApplicationFileTypeValueId")]
        public WaterSupplyLicenseApplicationFileTypeValue? WaterSupplyLicenseApplicationFileTypeValue { get; set; }

        [Required]
        public DateTime DateUploaded { get; set; }

        /// <summary>
        /// The unmapped current value reads WaterSupplyLicenseApplicationFileStatusValue.Value of
        /// the latest entry directly, so that navigation must be loaded along with the statuses.
        /// </summary>
        public ICollection<WaterSupplyLicenseApplicationFileStatus> WaterSupplyLicenseApplicationFileStatuses { get; set; } = new List<WaterSupplyLicenseApplicationFileStatus>();
        public ICollection<WaterSupplyLicenseApplicationFileMessage> WaterSupplyLicenseApplicationFileMessages { get; set; } = new List<WaterSupplyLicenseApplicationFileMessage>();

        // This is a field that holds the current application file status value for the application file.
        [NotMapped]
        public string? CurrentWaterSupplyLicenseApplicationFileStatusValue => WaterSupplyLicenseApplicationFileStatuses.Any() ? WaterSupplyLicenseApplicationFileStatuses.OrderByDescending(x => x.Date).Select(x => x.WaterSupplyLicenseApplicationFileStatusValue.Value).FirstOrDefault() : null;
    }
}
