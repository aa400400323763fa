/*
 * Names JavaScript functions as dotted paths for interop calls. One function hangs directly off
 * window, and the rest sit under an sp object.
 */
namespace BELMEZA.SP.Web.RCL.Constants
{
    public static class JSFunctionName
    {
        #region Window
        public static class Window
        {
            /// <summary>
            /// Interop resolves identifiers from window, so this one needs a global
            /// downloadFileFromStream function.
            /// </summary>
            public const string DownloadFileFromStream = "window.downloadFileFromStream";
        }
        #endregion

        #region Portal
        public static class Portal
        {
            /// <summary>
            /// These resolve as window.sp.&lt;name&gt;, so the page scripts must define the sp
            /// object and its functions before any of these calls.
            /// </summary>
            public const string InitializeInactivityTimer = "sp.initializeInactivityTimer";
            public const string ClearActiveMenuItems = "sp.clearActiveMenuItems";
            public const string SetMenuItemToActive = "sp.setMenuItemToActive";
            public const string CloseUserProfileMenu = "sp.closeUserProfileMenu";
            public const string InitTooltips = "sp.initTooltips";
            public const string InitializeWaterSupplyLicenseApplicationWizard = "sp.initializeWaterSupplyLicenseApplicationWizard";
            public const string ScrollToTopOfModal = "sp.scrollToTopOfModal";
            public const string InitializeDropzone = "sp.initializeDropzone";
            public const string OpenInputFileBrowseDialog = "sp.openInputFileBrowseDialog";
            public const string LaunchSpeedpay = "sp.launchSpeedpay";
        }
        #endregion
    }
}
