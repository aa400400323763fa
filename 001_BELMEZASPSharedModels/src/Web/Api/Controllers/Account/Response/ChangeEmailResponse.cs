namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Response
{
    public class ChangeEmailResponse
    {
        public bool VerificationCodeInputIsIncorrect { get; set; }
    }
}
