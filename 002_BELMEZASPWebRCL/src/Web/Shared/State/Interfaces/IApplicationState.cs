/*
 * Declares the session-wide store as read-write properties, so whatever loads the data can assign
 * it and components can read it back. ApplicationState implements each member as an auto-property
 * and is registered as a singleton, so every injection of this interface shares one instance.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Web.Shared.State.Interfaces
{
    /// <summary>
    /// What the client keeps for the whole session: the lookup lists and settings from the API, and
    /// the last page fetched for each list.
    /// </summary>
    public interface IApplicationState
    {
        List<CountyValue> CountyValues { get; set; }

        List<PropertyRoleValue> PropertyRoleValues { get; set; }

        List<NoYesUnsureAnswerValue> NoYesUnsureAnswerValues { get; set; }

        List<ResponseTime> ResponseTimes { get; set; }

        /// <summary>
        /// Qualified in full: within this namespace, State alone would find the enclosing
        /// BELMEZA.SP.Web.Shared.State namespace before the entity.
        /// </summary>
        List<BELMEZA.SP.Shared.Models.Entities.Database.SP.State> States { get; set; }

        List<TapSizeValue> TapSizeValues { get; set; }

        List<WaterSupplyLicenseApplicationFileStatusValue> WaterSupplyLicenseApplicationFileStatusValues { get; set; }

        List<WaterSupplyLicenseApplicationFileTypeValue> WaterSupplyLicenseApplicationFileTypeValues { get; set; }

        List<WaterSupplyLicenseApplicationStatusValue> WaterSupplyLicenseApplicationStatusValues { get; set; }

        List<WaterUseTypeValue> WaterUseTypeValues { get; set; }

        List<WaterUseNonPotableTypeOfUseValue> WaterUseNonPotableTypeOfUseValues { get; set; }

        string SS { get; set; }

        /// <summary>
        /// Each paged list has its own response type, each named GetPagedForPortalUserResponse and
        /// told apart by namespace. Each assignment replaces the stored page and does not merge
        /// with it.
        /// </summary>
        Models.Api.Controllers.WaterSupplyLicenseApplication.Response.GetPagedForPortalUserResponse GetWaterSupplyLicenseApplicationsPagedForPortalUserResponse { get; set; }

        Models.Api.Controllers.StubInPermitApplication.Response.GetPagedForPortalUserResponse GetStubInPermitApplicationsPagedForPortalUserResponse { get; set; }

        Models.Api.Controllers.WaterSupplyLicenseEstimate.Response.GetPagedForPortalUserResponse GetWaterSupplyLicenseEstimatesPagedForPortalUserResponse { get; set; }
    }
}
