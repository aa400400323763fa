using BELMEZA.SP.Shared.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Shared.Entities.Database.SP.Lookup;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces
{
    /// <summary>
    /// Property, legal description, tap and water use fields shared by water supply licence
    /// records.
    /// </summary>
    public interface IWaterSupplyLicenseCommonRecord
    {
        string PropertyAddressLine1 { get; set; }

        string PropertyAddressLine2 { get; set; }

        string PropertyAddressCity { get; set; }
        /// <summary>
        /// Each nullable lookup id is paired with a navigation property holding the same lookup
        /// value.
        /// </summary>
        Guid? PropertyCountyValueId { get; set; }

        CountyValue PropertyCountyValue { get; set; }

        string PropertyUnincorporatedArea { get; set; }

        string PropertyAddressZipCode { get; set; }

        /// <summary>
        /// When true, the metes and bounds description applies; otherwise the subdivision, block
        /// and lot fields apply.
        /// </summary>
        bool? LegalDescriptionIsDescribedInTheMetesAndBoundsSystem { get; set; }

        string LegalDescriptionMetesAndBoundsDescription { get; set; }
        string LegalDescriptionSubdivision { get; set; }
        string LegalDescriptionBlock { get; set; }
        string LegalDescriptionLot { get; set; }
        /// <summary>
        /// Unlike the other numeric fields this one is not nullable, so it defaults to 0 when
        /// unset.
        /// </summary>
        int LegalDescriptionLotSizeInSqFt { get; set; }

        Guid? TapSizeValueId { get; set; }
        TapSizeValue TapSizeValue { get; set; }

        Guid? TapAreExistingTapsWithinPropertyBoundariesId { get; set; }

        NoYesUnsureAnswerValue TapAreExistingTapsWithinPropertyBoundariesValue { get; set; }

        Guid? WaterUseTypeValueId { get; set; }

        WaterUseTypeValue WaterUseTypeValue { get; set; }

        /// <summary>
        /// The water use fields are nullable because each one applies only to certain water use
        /// types.
        /// </summary>
        bool? WaterUseIsFireProtectionRequiredForProperty { get; set; }

        decimal? WaterUseSingleFamilyResidenceAreaInSqFt { get; set; }

        bool? WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit { get; set; }

        int? WaterUseMixedUseBuildingNumberOfResidentialUnits { get; set; }

        decimal? WaterUseMixedUseBuildingCommercialAreaInSqFt { get; set; }
        decimal? WaterUseIrrigableAreaInSqFt { get; set; }

        Guid? WaterUseNonPotableTypeOfUseValueId { get; set; }

        WaterUseNonPotableTypeOfUseValue WaterUseNonPotableTypeOfUseValue { get; set; }

        decimal? WaterUseNonPotableIrrigableAreaInSqFt { get; set; }

        int? WaterUseNumberOfMultiFamilyResidentialUnits { get; set; }

        string WaterUseCommercialTypeOfBusiness { get; set; }
    }
}
