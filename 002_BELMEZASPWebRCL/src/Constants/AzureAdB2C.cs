/*
 * Holds the Azure AD B2C error code string access_denied as a constant.
 */
namespace BELMEZA.SP.Web.RCL.Constants
{
    public static class AzureAdB2C
    {
        public static class Error
        {
            public const string AccessDenied = "access_denied";
        }
    }
}
