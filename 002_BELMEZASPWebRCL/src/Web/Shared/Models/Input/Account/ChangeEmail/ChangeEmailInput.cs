using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Web.Shared.Models.Input.Account.ChangeEmail
{
    /// <summary>
    /// The change email form: the new address first, then the code sent to it.
    /// </summary>
    public class ChangeEmailInput
    {
        public string ExistingEmail { get; set; }

        [Required(ErrorMessage = "New email is required.")]
        [EmailAddress(ErrorMessage = "New email is not a valid email address.")]
        [MaxLength(50, ErrorMessage = "New email cannot be more than 50 characters.")]
        public string NewEmail { get; set; }

        [MaxLength(6)]
        public string VerificationCode { get; set; }
    }
}
