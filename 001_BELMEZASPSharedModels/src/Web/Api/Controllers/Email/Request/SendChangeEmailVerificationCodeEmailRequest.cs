namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Request
{
    public class SendChangeEmailVerificationCodeEmailRequest
    {
        public string NewEmail { get; set; }
    }
}
