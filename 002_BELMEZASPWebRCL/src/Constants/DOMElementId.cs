/*
 * Holds HTML element ids as string constants, nested by where each element sits. Header menu items
 * are under MainLayout. Modal dialogs are under Modal, split into shared dialogs and groups for
 * each record type. Code names an element through these constants, so each id string is written in
 * one place, and changing one only works if the markup and scripts using that id change with it.
 * All values are distinct, as ids on one page must be.
 */
namespace BELMEZA.SP.Web.RCL.Constants
{
    public static class DOMElementId
    {
        #region Layouts
        #region MainLayout
        /// <summary>
        /// Ids of the header menu entries, each value ending in "MenuItem".
        /// </summary>
        public static class MainLayout
        {
            #region Header
            public static class Header
            {
                #region Menu
                public static class Menu
                {
                    public const string Home = "homeMenuItem";
                    public const string StubInPermitApplications = "stubInPermitApplicationsMenuItem";
                    public const string WaterSupplyLicenseEstimates = "waterSupplyLicenseEstimatesMenuItem";
                    public const string ResponseTimes = "responseTimesMenuItem";
                    public const string Resources = "resourcesMenuItem";
                    public const string FAQ = "faqMenuItem";
                    public const string Help = "helpMenuItem";
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #endregion

        #region Modals
        /// <summary>
        /// Modal ids, each ending in "Modal". The constants placed directly in Modal form the
        /// shared group, and the nested classes group dialogs by record type.
        /// </summary>
        public static class Modal
        {
            #region Shared
            public const string ValidationIssues = "validationIssuesModal";
            public const string RecordSubmittedSuccessfully = "recordSubmittedSuccessfullyModal";
            public const string DownloadApplicationFile = "downloadApplicationFileModal";
            public const string PayBill = "payBillModal";
            public const string ReturnedPayment = "returnedPaymentModal";
            #endregion

            #region StubInPermitApplication
            /// <summary>
            /// Stub-in permit dialogs: a main dialog, a summary and a deletion confirmation.
            /// </summary>
            public static class StubInPermitApplication
            {
                public const string Application = "stubInPermitApplicationModal";
                public const string Summary = "stubInPermitApplicationSummaryModal";
                public const string DeletionConfirmation = "stubInPermitApplicationDeletionConfirmationModal";
            }
            #endregion

            #region WaterSupplyLicenseApplication
            /// <summary>
            /// Dialogs for a water supply license application, with the wizard in a nested class.
            /// Wizard.Application and StubInPermitApplication.Application share a member name but
            /// hold different ids.
            /// </summary>
            public static class WaterSupplyLicenseApplication
            {
                public const string RequestAccess = "waterSupplyLicenseApplicationRequestAccessModal";
                public const string Summary = "waterSupplyLicenseApplicationSummaryModal";
                public const string Messages = "waterSupplyLicenseApplicationMessagesModal";
                public const string StatusHistory = "waterSupplyLicenseApplicationStatusHistoryModal";
                public const string CopyConfirmation = "waterSupplyLicenseApplicationCopyConfirmationModal";
                public const string DeletionConfirmation = "waterSupplyLicenseApplicationDeletionConfirmationModal";
                public const string ProjectIdFieldExplanation = "waterSupplyLicenseApplicationProjectIdFieldExplanationModal";
                public const string FileMessages = "waterSupplyLicenseApplicationFileMessagesModal";

                #region Wizard
                public static class Wizard
                {
                    public const string Application = "waterSupplyLicenseApplicationWizardModal";

                    #region File
                    /// <summary>
                    /// File dialogs nested under the wizard. Their ids still start with the
                    /// application prefix, not a wizard prefix.
                    /// </summary>
                    public static class File
                    {
                        public const string Upload = "waterSupplyLicenseApplicationUploadFileModal";
                        public const string DeletionConfirmation = "waterSupplyLicenseApplicationFileDeletionConfirmationModal";
                    }
                    #endregion
                }
                #endregion
            }
            #endregion

            #region WaterSupplyLicenseEstimate
            /// <summary>
            /// Estimate dialogs follow the same three-member pattern as the stub-in permit group: a
            /// main dialog, Summary and DeletionConfirmation.
            /// </summary>
            public static class WaterSupplyLicenseEstimate
            {
                public const string Estimate = "waterSupplyLicenseEstimateModal";
                public const string Summary = "waterSupplyLicenseEstimateSummaryModal";
                public const string DeletionConfirmation = "waterSupplyLicenseEstimateDeletionConfirmationModal";
            }
            #endregion
        }
        #endregion
    }
}
