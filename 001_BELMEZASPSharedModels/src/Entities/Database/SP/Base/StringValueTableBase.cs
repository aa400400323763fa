/*
 * Abstract base for lookup rows: a Guid key and a required Value of at most 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class StringValueTableBase
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        [MaxLength(50)]
        public string Value { get; set; }
    }
}
