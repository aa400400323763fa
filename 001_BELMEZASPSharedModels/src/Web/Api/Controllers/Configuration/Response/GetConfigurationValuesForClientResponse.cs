using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.Configuration.Response
{
    /// <summary>
    /// The lookup lists and settings the client keeps for the whole session.
    /// </summary>
    public class GetConfigurationValuesForClientResponse
    {
        public List<CountyValue> CountyValues { get; set; }

        public List<PropertyRoleValue> PropertyRoles { get; set; }

        public List<NoYesUnsureAnswerValue> NoYesUnsureAnswerValues { get; set; }

        public List<ResponseTime> ResponseTimes { get; set; }

        public List<State> States { get; set; }

        public List<TapSizeValue> TapSizeValues { get; set; }

        public List<WaterSupplyLicenseApplicationFileStatusValue> WaterSupplyLicenseApplicationFileStatusValues { get; set; }

        public List<WaterSupplyLicenseApplicationFileTypeValue> WaterSupplyLicenseApplicationFileTypeValues { get; set; }

        public List<WaterSupplyLicenseApplicationStatusValue> WaterSupplyLicenseApplicationStatusValues { get; set; }

        public List<WaterUseTypeValue> WaterUseTypeValues { get; set; }

        public List<WaterUseNonPotableTypeOfUseValue> WaterUseNonPotableTypeOfUseValues { get; set; }

        /// <summary>
        /// Passed on to the payment site with each payment.
        /// </summary>
        public string SS { get; set; }
    }
}
