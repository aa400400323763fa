using System.Security.Claims;

namespace BELMEZA.SP.Shared.Extensions
{
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>
        /// The signed-in person's e-mail address, from the "emails" claim.
        /// </summary>
        public static string GetEmailAddress(this ClaimsPrincipal user)
        {
            return user.FindFirst("emails")?.Value;
        }
    }
}
