using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents In Permit application stub.
/// </summary>
public class StubInPermitApplication : FileBase, IApplication, IBilling, IValidatableObject
{
    /// <summary>
    /// Required for EF
    /// </summary>
    [Key]
    [Required]
    public Guid Id { get; set; }

    /// <summary>
    /// Date the application was submitted
    /// </summary>
    public DateTime? DateSubmitted { get; set; }

    /// <summary>
    /// Property owner or agent name
    /// </summary>
    [Required(ErrorMessage = "Name is required.")]
    [MaxLength(50, ErrorMessage = "Name cannot be more than 50 characters.")]
    [Display(Name = "Name")]
    public string OwnerOrAgentName { get; set; }

    /// <summary>
    /// Property owner or agent phone number
    /// </summary>
    [Required(ErrorMessage = "Phone number is required.")]
    [MaxLength(20)]
    [RegularExpression(@"^\d{3}-\d{3}-\d{4}", ErrorMessage = "Phone number is invalid.  Please enter a valid US phone number in the format of 999-999-9999")]
    [Display(Name = "Phone number")]
    public string OwnerOrAgentPhoneNumber { get; set; }

    /// <summary>
    /// Property owner or agent address street address
    /// </summary>
    [Required(ErrorMessage = "Address is required.")]
    [MaxLength(50, ErrorMessage = "Address cannot be more than 50 characters.")]
    [Display(Name = "Address")]
    public string OwnerOrAgentAddressStreetAddress { get; set; }

    /// <summary>
    /// Property owner or agent address city
    /// </summary>
    [Required(ErrorMessage = "City is required.")]
    [MaxLength(50, ErrorMessage = "City cannot be more than 50 characters.")]
    [Display(Name = "City")]
    public string OwnerOrAgentAddressCity { get; set; }

    /// <summary>
    /// Property owner or agent address state
    /// </summary>
    [Required(ErrorMessage = "State is required.")]
    [MaxLength(50, ErrorMessage = "State cannot be more than 50 characters.")]
    [Display(Name = "State")]
    public string OwnerOrAgentAddressStateCode { get; set; }

    /// <summary>
    /// The state.
    /// </summary>
    [ForeignKey(nameof(OwnerOrAgentAddressStateCode))]
    public State OwnerOrAgentAddressState { get; set; }

    /// <summary>
    /// Property owner or agent address zip code
    /// </summary>
    [Required(ErrorMessage = "Zip code is required.")]
    [MaxLength(50)]
    [RegularExpression(@"^\d{5}$|^\d{5}-\d{4}$", ErrorMessage = "Zip code is invalid.")]
    [Display(Name = "Zip code")]
    public string OwnerOrAgentAddressZipCode { get; set; }

    /// <summary>
    /// The account number assigned to this application by CCB.
    /// </summary>
    public string AccountNumber { get; set; }

    /// <summary>
    /// The saved customer id.
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// the bill for this application
    /// </summary>
    [NotMapped]
    public Bill? Bill { get; set; }

    /// <summary>
    /// The payment details for this application.
    /// </summary>
    [NotMapped]
    public Payment? Payment { get; set; }
    
    /// <summary>
    /// The payment status.
    /// </summary>
    [NotMapped]
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    /// Determines whether the specified object is valid.
    /// </summary>
    /// <param name="validationContext">The validation context.</param>
    /// <returns>
    /// A collection that holds failed-validation information.
    /// </returns>
    IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // An empty list means the object is valid. The method returns this list even when nothing
        // failed, so callers never receive null.
        var validationResults = new List<ValidationResult>();

        // Whitespace-only file names pass this check, because it only rejects null or empty
        // strings. The member name is attached so that a form can show the message next to the
        // file field. The Validator in DataAnnotations calls this method only after every property
        // attribute has passed, so an applicant with a bad phone number or zip code does not see
        // this message until those errors are fixed.
        if (string.IsNullOrEmpty(Filename))
            validationResults.Add(new ValidationResult("Application file is required.", [ nameof(Filename) ]));

        // This rule runs together with the attribute checks on the contact fields. The billing and
        // payment members are not mapped to the database and have no validation rules here, so an
        // application can be valid while it has no bill, no payment and no account number.
        return validationResults;
    }
}
