/*
 * Collects configuration key paths as constants, grouped in nested static classes. The colon is
 * the .NET configuration section separator, so "AzureAdB2C:ClientId" reads ClientId inside the
 * AzureAdB2C section. The Speedpay key sits in a section named Urls, not Url.
 */
namespace BELMEZA.SP.Web.RCL.Constants
{
    public static class ConfigurationKey
    {
        #region AppSetting
        public static class AppSetting
        {
            #region AzureAdB2C
            public static class AzureAdB2C
            {
                public const string AuthorizationEndpoint = "AzureAdB2C:AuthorizationEndpoint";
                public const string ClientId = "AzureAdB2C:ClientId";
                public const string ProfileEditingPolicyName = "AzureAdB2C:ProfileEditingPolicyName";
                public const string PasswordResetPolicyName = "AzureAdB2C:PasswordResetPolicyName";
            }
            #endregion

            #region Url
            public static class Url
            {
                public const string Speedpay = "Urls:Speedpay";
            }
            #endregion
        }
        #endregion
    }
}
