/*
 * Message row attached to one application file through a required file id, with its other columns
 * from MessageTableBase.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationFileMessage : MessageTableBase
    {
        [Required]
        public Guid WaterSupplyLicenseApplicationFileId { get; set; }
    }
}
