/*
 * Lists the fields shared by water supply license records: address, county, legal description, tap
 * size, existing-tap answer and water use details. It declares the same thirty properties
 * WaterSupplyLicenseTableBase implements, so code typed against the interface can read or set them
 * without knowing the concrete record. The interface itself has no Validate, so the cross-field
 * rules live only in that base class.
 */
namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces
{
    public interface IWaterSupplyLicenseCommonRecord
    {
        public Guid? TapSizeValueId { get; set; }
        public NoYesUnsureAnswerValue TapAreExistingTapsWithinPropertyBoundariesValue { get; set; }
        public Guid? TapAreExistingTapsWithinPropertyBoundariesId { get; set; }
        public string PropertyUnincorporatedArea { get; set; }
        /// <summary>
        /// Lookup fields appear as both an Id and a navigation property, so implementers supply
        /// both; the base class pairs them with ForeignKey.
        /// </summary>
        public CountyValue PropertyCountyValue { get; set; }
        public Guid? PropertyCountyValueId { get; set; }
        public WaterUseTypeValue WaterUseTypeValue { get; set; }
        public string LegalDescriptionBlock { get; set; }
        public string LegalDescriptionLot { get; set; }
        public string LegalDescriptionSubdivision { get; set; }
        public string LegalDescriptionMetesAndBoundsDescription { get; set; }
        public bool? LegalDescriptionIsDescribedInTheMetesAndBoundsSystem { get; set; }
        public string PropertyAddressZipCode { get; set; }
        public string PropertyAddressCity { get; set; }
        /// <summary>
        /// The only non-nullable numeric field, so an unset value reads as 0 rather than null.
        /// </summary>
        public int LegalDescriptionLotSizeInSqFt { get; set; }
        public string PropertyAddressLine2 { get; set; }
        public string PropertyAddressLine1 { get; set; }
        public TapSizeValue TapSizeValue { get; set; }
        public Guid? WaterUseTypeValueId { get; set; }
        public Guid? WaterUseNonPotableTypeOfUseValueId { get; set; }
        public WaterUseNonPotableTypeOfUseValue WaterUseNonPotableTypeOfUseValue { get; set; }
        public decimal? WaterUseNonPotableIrrigableAreaInSqFt { get; set; }
        public decimal? WaterUseIrrigableAreaInSqFt { get; set; }
        public bool? WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit { get; set; }
        public decimal? WaterUseMixedUseBuildingCommercialAreaInSqFt { get; set; }
        public decimal? WaterUseSingleFamilyResidenceAreaInSqFt { get; set; }
        public bool? WaterUseIsFireProtectionRequiredForProperty { get; set; }
        public int? WaterUseMixedUseBuildingNumberOfResidentialUnits { get; set; }
        public int? WaterUseNumberOfMultiFamilyResidentialUnits { get; set; }
        public string WaterUseCommercialTypeOfBusiness { get; set; }
    }
}
