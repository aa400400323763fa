/*
 * Abstract base for water supply license records holding property address, legal description, tap
 * and water use fields. Data annotations check each field alone, while Validate adds rules keyed
 * on the exact text of the selected county, the metes-and-bounds answer and the water use type.
 * Those rules read the navigation properties rather than their Id fields, so they run only when
 * the related entity is loaded or assigned. Validate is virtual; an override that calls the base
 * keeps these rules.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    /// <summary>
    /// Declares every property of IWaterSupplyLicenseCommonRecord, so a member added to that
    /// interface must be added here as well.
    /// </summary>
    public abstract class WaterSupplyLicenseTableBase : IValidatableObject, IWaterSupplyLicenseCommonRecord
    {
        // Project Identification, Property Location, Legal Description Of Property, And Tap Size.

        #region Project Identification
        [Required(AllowEmptyStrings = false, ErrorMessage = "Address is required.")]
        [MaxLength(50, ErrorMessage = "Address cannot be more than 50 characters.")]
        [Display(Name = "Address")]
        public string PropertyAddressLine1 { get; set; }

        [MaxLength(50, ErrorMessage = "Bldg./unit # cannot be more than 50 characters.")]
        [Display(Name = "Bldg./unit #")]
        public string PropertyAddressLine2 { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "City is required.")]
        [MaxLength(50, ErrorMessage = "City cannot be more than 50 characters.")]
        [Display(Name = "City")]
        public string PropertyAddressCity { get; set; }

        /// <summary>
        /// Required on a nullable Guid rejects only null; Guid.Empty passes, since
        /// AllowEmptyStrings only affects strings.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "County is required.")]
        [Display(Name = "County")]
        public Guid? PropertyCountyValueId { get; set; }
        /// <summary>
        /// Validate reads this entity's Value, not the Id, so setting only PropertyCountyValueId
        /// skips the unincorporated-area rule.
        /// </summary>
        [ForeignKey("PropertyCountyValueId")]
        public CountyValue PropertyCountyValue { get; set; }

        /// <summary>
        /// No attribute makes this required; Validate does when the county Value is exactly
        /// "Unincorporated Area", compared case-sensitively.
        /// </summary>
        [MaxLength(50, ErrorMessage = "Unincorporated area cannot be more than 50 characters.")]
        [Display(Name = "Unincorporated area")]
        public string PropertyUnincorporatedArea { get; set; }

        /// <summary>
        /// Accepts five digits, or five digits, a hyphen and four more: "12345" and "12345-6789"
        /// pass, "123456789" fails; an empty value is left to Required.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Zip code is required.")]
        [MaxLength(50)]
        [RegularExpression(@"^\d{5}$|^\d{5}-\d{4}$", ErrorMessage = "Zip code is invalid.")]
        [Display(Name = "Zip code")]
        public string PropertyAddressZipCode { get; set; }
        #endregion

        #region Legal Description
        /// <summary>
        /// Required rejects only null, so false passes; the answer picks which legal description
        /// fields Validate requires.
        /// </summary>
        [Required(ErrorMessage = "Answer for 'Legal description is described in the metes and bounds system' is required.")]
        [Display(Name = "Legal description is described in the metes and bounds system")]
        public bool? LegalDescriptionIsDescribedInTheMetesAndBoundsSystem { get; set; }

        /// <summary>
        /// Required by Validate only when the metes-and-bounds answer is true.
        /// </summary>
        [MaxLength(5000, ErrorMessage = "Metes and bounds description cannot be more than 5,000 characters.")]
        [Display(Name = "Metes and bounds description")]
        public string LegalDescriptionMetesAndBoundsDescription { get; set; }

        /// <summary>
        /// Required by Validate once the metes-and-bounds question is answered, whether true or
        /// false.
        /// </summary>
        [MaxLength(50, ErrorMessage = "Subdivision cannot be more than 50 characters.")]
        [Display(Name = "Subdivision")]
        public string LegalDescriptionSubdivision { get; set; }

        /// <summary>
        /// Block and Lot are required by Validate only when the metes-and-bounds answer is false.
        /// </summary>
        [MaxLength(50, ErrorMessage = "Block cannot be more than 50 characters.")]
        [Display(Name = "Block")]
        public string LegalDescriptionBlock { get; set; }

        [MaxLength(50, ErrorMessage = "Lot cannot be more than 50 characters.")]
        [Display(Name = "Lot")]
        public string LegalDescriptionLot { get; set; }

        /// <summary>
        /// Required always passes on a non-nullable int, so the Range minimum of 1 is what rejects
        /// an unset 0.
        /// </summary>
        [Required(ErrorMessage = "Lot size is required.")]
        [Range(1, 20000000, ErrorMessage = "Lot size must be a whole number within the range of 1 to 20,000,000.")]
        [Display(Name = "Lot size")]
        public int LegalDescriptionLotSizeInSqFt { get; set; }
        #endregion

        /// <summary>
        /// Builds the full list of cross-field errors before returning it, each tagged with the one
        /// member it concerns; an empty list means no rule failed.
        /// </summary>
        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> validationResults = new();

            // Needs the loaded county entity; IsNullOrEmpty treats a value of only spaces as
            // present.
            if (PropertyCountyValue != null && PropertyCountyValue.Value == "Unincorporated Area" && string.IsNullOrEmpty(PropertyUnincorporatedArea))
            {
                validationResults.Add(new ValidationResult("Unincorporated area is required.", new List<string> { nameof(PropertyUnincorporatedArea) }));
            }

            // An unanswered question is left to the Required attribute, and none of the legal
            // description rules apply.
            if (LegalDescriptionIsDescribedInTheMetesAndBoundsSystem != null)
            {
                // Null was excluded above, so the else branch means false; false with Block, Lot
                // and Subdivision all empty yields three results.
                if (LegalDescriptionIsDescribedInTheMetesAndBoundsSystem == true)
                {
                    if (string.IsNullOrEmpty(LegalDescriptionMetesAndBoundsDescription))
                    {
                        validationResults.Add(new ValidationResult("Metes and bounds description is required.", new List<string> { nameof(LegalDescriptionMetesAndBoundsDescription) }));
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(LegalDescriptionBlock))
                    {
                        validationResults.Add(new ValidationResult("Block is required.", new List<string> { nameof(LegalDescriptionBlock) }));
                    }

                    if (string.IsNullOrEmpty(LegalDescriptionLot))
                    {
                        validationResults.Add(new ValidationResult("Lot is required.", new List<string> { nameof(LegalDescriptionLot) }));
                    }
                }

                // Sits outside the true/false branches, so Subdivision is required for either
                // answer.
                if (string.IsNullOrEmpty(LegalDescriptionSubdivision))
                {
                    validationResults.Add(new ValidationResult("Subdivision is required.", new List<string> { nameof(LegalDescriptionSubdivision) }));
                }
            }

            // If the navigation property isn't loaded, this is null and no water use rule runs,
            // even when WaterUseTypeValueId is set.
            string waterUseTypeValue = WaterUseTypeValue?.Value;

            if (!string.IsNullOrEmpty(waterUseTypeValue))
            {
                // Each type is matched by exact, case-sensitive text; any other type or spelling
                // adds no result.
                if (waterUseTypeValue == "Mixed use building")
                {
                    // Mixed use needs both the unit count and the commercial area; each check can
                    // fail on its own, giving up to two results.
                    if (WaterUseMixedUseBuildingNumberOfResidentialUnits == null)
                    {
                        validationResults.Add(new ValidationResult("Number of residential units is required.", new List<string> { nameof(WaterUseMixedUseBuildingNumberOfResidentialUnits) }));
                    }

                    if (WaterUseMixedUseBuildingCommercialAreaInSqFt == null)
                    {
                        validationResults.Add(new ValidationResult("Commercial area is required.", new List<string> { nameof(WaterUseMixedUseBuildingCommercialAreaInSqFt) }));
                    }
                }

                else if (waterUseTypeValue == "Irrigation")
                {
                    // Checks WaterUseIrrigableAreaInSqFt, a different field from the non-potable
                    // irrigable area below.
                    if (WaterUseIrrigableAreaInSqFt == null)
                    {
                        validationResults.Add(new ValidationResult("Irrigable area is required.", new List<string> { nameof(WaterUseIrrigableAreaInSqFt) }));
                    }

                }

                else if (waterUseTypeValue == "Non-potable")
                {
                    // This checks the Id, so a set Id passes even when the type-of-use entity
                    // isn't loaded.
                    if (WaterUseNonPotableTypeOfUseValueId == null)
                    {
                        validationResults.Add(new ValidationResult("Type of use is required.", new List<string> { nameof(WaterUseNonPotableTypeOfUseValueId) }));
                    }

                    // The nested rule reads the navigation's Value instead: with type-of-use Value
                    // "Irrigation" and a null non-potable area, one result names
                    // WaterUseNonPotableIrrigableAreaInSqFt.
                    if (WaterUseNonPotableTypeOfUseValue != null && WaterUseNonPotableTypeOfUseValue.Value == "Irrigation")
                    {
                        if (WaterUseNonPotableIrrigableAreaInSqFt == null)
                        {
                            validationResults.Add(new ValidationResult("Irrigable area is required.", new List<string> { nameof(WaterUseNonPotableIrrigableAreaInSqFt) }));
                        }
                    }
                }

                else if (waterUseTypeValue == "Multi-family residential")
                {
                    // Only presence is checked here; the property's Range attribute enforces the
                    // minimum of 2.
                    if (WaterUseNumberOfMultiFamilyResidentialUnits == null)
                    {
                        validationResults.Add(new ValidationResult("Number of units is required.", new List<string> { nameof(WaterUseNumberOfMultiFamilyResidentialUnits) }));
                    }
                }

                else if (waterUseTypeValue == "Commercial")
                {
                    // IsNullOrEmpty lets a business type of only spaces through.
                    if (string.IsNullOrEmpty(WaterUseCommercialTypeOfBusiness))
                    {
                        validationResults.Add(new ValidationResult("Type of business is required.", new List<string> { nameof(WaterUseCommercialTypeOfBusiness) }));
                    }
                }
            }

            return validationResults;
        }

        #region TapSize
        /// <summary>
        /// Like the other Guid? keys, Required rejects null but accepts Guid.Empty.
        /// </summary>
        [Required(ErrorMessage = "Requested tap size is required.")]
        [Display(Name = "Requested tap size")]
        public Guid? TapSizeValueId { get; set; }
        [ForeignKey("TapSizeValueId")]
        public TapSizeValue TapSizeValue { get; set; }

        [Required(ErrorMessage = "Answer for 'Are there any existing taps within the property's legal description boundaries?' is required.")]
        [Display(Name = "Are there any existing taps within the property's legal description boundaries?")]
        public Guid? TapAreExistingTapsWithinPropertyBoundariesId { get; set; }
        [ForeignKey("TapAreExistingTapsWithinPropertyBoundariesId")]
        public NoYesUnsureAnswerValue TapAreExistingTapsWithinPropertyBoundariesValue { get; set; }

        #endregion

        #region WaterUse

        /// <summary>
        /// Required checks the Id, while Validate reads the WaterUseTypeValue navigation below for
        /// its per-type rules.
        /// </summary>
        [Required(ErrorMessage = "Water use type is required.")]
        [Display(Name = "Water use type")]
        public Guid? WaterUseTypeValueId { get; set; }

        [ForeignKey("WaterUseTypeValueId")]
        public WaterUseTypeValue WaterUseTypeValue { get; set; }

        public bool? WaterUseIsFireProtectionRequiredForProperty { get; set; }

        /// <summary>
        /// Range with double bounds: null passes and negatives fail, so -1 fails while 0 and 0.5
        /// pass.
        /// </summary>
        [Range(0, double.MaxValue)]
        [Display(Name = "Single family residence area")]
        public decimal? WaterUseSingleFamilyResidenceAreaInSqFt { get; set; }
        public bool? WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit { get; set; }

        /// <summary>
        /// Null passes Range; Validate requires a value only for mixed use buildings, and 0 fails
        /// the 1 to 250,000 range.
        /// </summary>
        [Range(1, 250000, ErrorMessage = "Number of residential units must be a whole number within the range of 1 to 250,000.")]
        [Display(Name = "Number of residential units")]
        public int? WaterUseMixedUseBuildingNumberOfResidentialUnits { get; set; }

        [Range(0, double.MaxValue)]
        [Display(Name = "Commercial area")]
        public decimal? WaterUseMixedUseBuildingCommercialAreaInSqFt { get; set; }

        /// <summary>
        /// Required by Validate only when the water use type is "Irrigation".
        /// </summary>
        [Range(0, double.MaxValue)]
        [Display(Name = "Irrigable area")]
        public decimal? WaterUseIrrigableAreaInSqFt { get; set; }

        [Display(Name = "Type of use")]
        public Guid? WaterUseNonPotableTypeOfUseValueId { get; set; }

        /// <summary>
        /// Validate reads this entity's Value to decide whether the non-potable irrigable area is
        /// required.
        /// </summary>
        [ForeignKey("WaterUseNonPotableTypeOfUseValueId")]
        public WaterUseNonPotableTypeOfUseValue WaterUseNonPotableTypeOfUseValue { get; set; }

        [Range(0, double.MaxValue)]
        [Display(Name = "Irrigable area")]
        public decimal? WaterUseNonPotableIrrigableAreaInSqFt { get; set; }

        /// <summary>
        /// The minimum is 2, unlike the mixed use count: a value of 1 fails with the "Number of
        /// units" message.
        /// </summary>
        [Range(2, 250000, ErrorMessage = "Number of units must be a whole number within the range of 2 to 250,000.")]
        [Display(Name = "Number of units")]
        public int? WaterUseNumberOfMultiFamilyResidentialUnits { get; set; }

        [MaxLength(50, ErrorMessage = "Type of business cannot be more than 50 characters.")]
        [Display(Name = "Type of business")]
        public string WaterUseCommercialTypeOfBusiness { get; set; }
        #endregion
    }
}
