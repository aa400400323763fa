/*
 * Abstract base for lookup rows pairing a required Guid key with an integer value.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class IntValueTableBase
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        public int Value { get; set; }
    }
}
