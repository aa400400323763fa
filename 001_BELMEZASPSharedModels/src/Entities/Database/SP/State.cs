using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents a list of states
/// </summary>
public class State
{
    /// <summary>
    /// Gets or sets the state code.
    /// </summary>
    [Key]
    [Required]
    [MaxLength(2)]
    public string Code { get; set; }

    /// <summary>
    /// Gets or sets the value of the Value.
    /// </summary>
    [Required]
    [MaxLength(50)]
    public string Value { get; set; }

    /// <summary>
    /// Order column
    /// </summary>
    public int Order { get; set; }
}
