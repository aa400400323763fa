/*
 * Abstract base for message rows: Guid key, timestamp, required text, and a required
 * TapSalesRepresentativeId whose navigation property is linked through the ForeignKey attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class MessageTableBase
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [ForeignKey("TapSalesRepresentativeId")]
        public TapSalesRepresentative TapSalesRepresentative { get; set; }

        [Required]
        public Guid TapSalesRepresentativeId { get; set; }

        [Required]
        public DateTime Date { get; set; }

        [Required]
        public string Message { get; set; }
    }
}
