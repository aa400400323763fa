namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Response
{
    /// <summary>
    /// The code sent to the new address and the address itself, both protected so that only the
    /// API can read them when the code is checked.
    /// </summary>
    public class SendChangeEmailVerificationCodeEmailResponse
    {
        public bool EmailAddressIsAlreadyInUse { get; set; }

        public string EncryptedValidVerificationCode { get; set; }

        public string EncryptedNewEmail { get; set; }
    }
}
