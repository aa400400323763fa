/*
 * Message row linked to one application through a required application id, with its other columns
 * from MessageTableBase.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationMessage : MessageTableBase
    {
        [Required]
        public Guid WaterSupplyLicenseApplicationId { get; set; }
    }
}
