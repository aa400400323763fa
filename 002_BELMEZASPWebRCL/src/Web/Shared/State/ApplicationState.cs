/*
 * Stores the lookup lists, the SS string and the last paged response of each record list as plain
 * auto-properties behind IApplicationState. Nothing here loads or checks them, so each stays null
 * until a caller sets it. Program registers the class as a singleton, so a value set by one
 * component is seen by the others that inject the interface.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.State.Interfaces;

namespace BELMEZA.SP.Web.Shared.State
{
    /// <summary>
    /// Holds the session's state; the app registers one for its whole lifetime.
    /// </summary>
    public class ApplicationState : IApplicationState
    {
        public List<CountyValue> CountyValues { get; set; }

        public List<PropertyRoleValue> PropertyRoleValues { get; set; }

        public List<NoYesUnsureAnswerValue> NoYesUnsureAnswerValues { get; set; }

        public List<ResponseTime> ResponseTimes { get; set; }

        /// <summary>
        /// Qualified in full because, inside the BELMEZA.SP.Web.Shared.State namespace, State alone
        /// would name that namespace, not the entity.
        /// </summary>
        public List<BELMEZA.SP.Shared.Models.Entities.Database.SP.State> States { get; set; }

        public List<TapSizeValue> TapSizeValues { get; set; }

        public List<WaterSupplyLicenseApplicationFileStatusValue> WaterSupplyLicenseApplicationFileStatusValues { get; set; }

        public List<WaterSupplyLicenseApplicationFileTypeValue> WaterSupplyLicenseApplicationFileTypeValues { get; set; }

        public List<WaterSupplyLicenseApplicationStatusValue> WaterSupplyLicenseApplicationStatusValues { get; set; }

        public List<WaterUseTypeValue> WaterUseTypeValues { get; set; }

        public List<WaterUseNonPotableTypeOfUseValue> WaterUseNonPotableTypeOfUseValues { get; set; }

        public string SS { get; set; }

        /// <summary>
        /// The three paged response types share one name, so each is qualified by its controller's
        /// namespace.
        /// </summary>
        public Models.Api.Controllers.WaterSupplyLicenseApplication.Response.GetPagedForPortalUserResponse GetWaterSupplyLicenseApplicationsPagedForPortalUserResponse { get; set; }

        public Models.Api.Controllers.StubInPermitApplication.Response.GetPagedForPortalUserResponse GetStubInPermitApplicationsPagedForPortalUserResponse { get; set; }

        public Models.Api.Controllers.WaterSupplyLicenseEstimate.Response.GetPagedForPortalUserResponse GetWaterSupplyLicenseEstimatesPagedForPortalUserResponse { get; set; }
    }
}
