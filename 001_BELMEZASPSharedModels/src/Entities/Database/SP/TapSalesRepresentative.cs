using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    /// <summary>
    /// A tap sales representative who writes messages on applications and their files.
    /// </summary>
    public class TapSalesRepresentative
    {
        [Key]
        [Required]
        public Guid Id { get; set; }

        [Required]
        [MaxLength(50)]
        public string Name { get; set; }
    }
}
