namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Request
{
    public class ChangeEmailRequest
    {
        public string VerficationCodeInput { get; set; }

        public string EncryptedValidVerificationCode { get; set; }

        public string EncryptedNewEmail { get; set; }
    }
}
