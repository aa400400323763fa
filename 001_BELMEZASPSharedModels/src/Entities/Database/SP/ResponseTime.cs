/*
 * Table row that pairs a required work type name with a required whole number of days to complete
 * it, keyed by a Guid.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Response Time table
/// </summary>
public class ResponseTime
{
    [Key]
    [Required]
    public Guid Id { get; set; }

    [Required]
    public string WorkType { get; set; }

    [Required]
    public int DaysToComplete { get; set; }
}
