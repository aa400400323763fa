using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.Shared.State.Interfaces;

namespace BELMEZA.SP.Web.Shared.Extensions
{
    /// <summary>
    /// Keeps a record's lookup values in step with the ids its selects set, and clears the answers
    /// that stop applying when a select changes. The record's validation reads the lookup values.
    /// </summary>
    public static class WaterSupplyLicenseExtensions
    {
        /// <summary>
        /// Gives null when the id is null or matches no loaded value; the lookup list must already
        /// be loaded, or FirstOrDefault throws.
        /// </summary>
        public static string GetSelectedWaterUseTypeValue(this IWaterSupplyLicenseCommonRecord record, IApplicationState applicationState)
        {
            return applicationState.WaterUseTypeValues.FirstOrDefault(v => v.Id == record.WaterUseTypeValueId)?.Value;
        }

        public static string GetWaterUseNonPotableTypeOfUseValue(this IWaterSupplyLicenseCommonRecord record, IApplicationState applicationState)
        {
            return applicationState.WaterUseNonPotableTypeOfUseValues.FirstOrDefault(v => v.Id == record.WaterUseNonPotableTypeOfUseValueId)?.Value;
        }

        public static void ResetPropertyAddress(this IWaterSupplyLicenseCommonRecord record, IApplicationState applicationState)
        {
            // The county is looked up from the current id before the check, so a changed id never
            // leaves a stale county behind. An unknown or null id gives a null county, which
            // clears the unincorporated area.
            record.PropertyCountyValue = applicationState.CountyValues.FirstOrDefault(c => c.Id == record.PropertyCountyValueId);

            if (record.PropertyCountyValue?.Value != "Unincorporated Area")
            {
                record.PropertyUnincorporatedArea = null;
            }
        }

        public static void ResetLegalDescription(this IWaterSupplyLicenseCommonRecord record)
        {
            // Both tests compare with the nullable answer: while it is unanswered (null) all three
            // fields are cleared; true keeps only the metes and bounds text, false only block and
            // lot.
            if (record.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem != true)
            {
                record.LegalDescriptionMetesAndBoundsDescription = null;
            }

            if (record.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem != false)
            {
                record.LegalDescriptionBlock = null;
                record.LegalDescriptionLot = null;
            }
        }

        /// <summary>
        /// Clears every follow-up answer that the selected water use type, or non-potable type of
        /// use, does not ask for.
        /// </summary>
        public static void ResetWaterUse(this IWaterSupplyLicenseCommonRecord record, IApplicationState applicationState)
        {
            record.WaterUseTypeValue = applicationState.WaterUseTypeValues.FirstOrDefault(v => v.Id == record.WaterUseTypeValueId);
            // These texts must match the lookup values exactly, since == compares strings
            // ordinally and case-sensitively. With no type selected every answer below is cleared
            // except fire protection.
            string waterUseType = record.WaterUseTypeValue?.Value;

            if (waterUseType == "Fire protection only" || waterUseType == "Irrigation")
                record.WaterUseIsFireProtectionRequiredForProperty = null;
            if (waterUseType != "Commercial")
                record.WaterUseCommercialTypeOfBusiness = null;
            if (waterUseType != "Irrigation")
                record.WaterUseIrrigableAreaInSqFt = null;
            if (waterUseType != "Mixed use building")
            {
                record.WaterUseMixedUseBuildingNumberOfResidentialUnits = null;
                record.WaterUseMixedUseBuildingCommercialAreaInSqFt = null;
            }
            if (waterUseType != "Multi-family residential")
                record.WaterUseNumberOfMultiFamilyResidentialUnits = null;
            if (waterUseType != "Single family residence")
            {
                record.WaterUseSingleFamilyResidenceAreaInSqFt = null;
                record.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit = null;
            }
            // Cleared before the lookup below, so leaving Non-potable also clears the non-potable
            // value and its irrigable area.
            if (waterUseType != "Non-potable")
                record.WaterUseNonPotableTypeOfUseValueId = null;

            record.WaterUseNonPotableTypeOfUseValue = applicationState.WaterUseNonPotableTypeOfUseValues.FirstOrDefault(v => v.Id == record.WaterUseNonPotableTypeOfUseValueId);

            if (record.WaterUseNonPotableTypeOfUseValue?.Value != "Irrigation")
                record.WaterUseNonPotableIrrigableAreaInSqFt = null;
        }
    }
}
