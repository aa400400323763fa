/*
 * Site paths kept as constants, grouped under Site with a nested Account group.
 */
namespace BELMEZA.SP.Web.RCL.Constants
{
    public static class Url
    {
        #region Site
        public static class Site
        {
            public const string StubInPermitApplications = "/stubinpermitapplications";
            public const string ResponseTimes = "/responsetimes";
            public const string FAQ = "/faq";
            public const string Help = "/help";

            #region Account
            public static class Account
            {
                /// <summary>
                /// SignIn and SignOut have no leading slash, unlike the other paths, so they
                /// resolve against the document base rather than the host root.
                /// </summary>
                public const string SignIn = "authentication/login";
                public const string ChangeEmail = "/account/changeemail";
                public const string Close = "/account/close";
                public const string SignOut = "authentication/logout";
            }
            #endregion
        }
        #endregion
    }
}
