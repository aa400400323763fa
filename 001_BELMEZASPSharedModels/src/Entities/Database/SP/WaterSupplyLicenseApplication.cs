/*
 * Holds one water supply license application: requestor, property owner, additional water use
 * answers, uploaded files, signatures and acknowledgments, plus dated status and message
 * histories. The current status is derived from the latest-dated status entry rather than stored.
 * Data-annotation attributes enforce per-field rules, and Validate adds cross-field rules to the
 * base class's results, such as a project id for small fire-protection taps and a Site Plan file
 * when the project id is not marked valid. Clone produces an unsaved copy flagged IsCopy that
 * reuses lookup references and file objects but starts with no history, signatures or
 * acknowledgments.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    /// <summary>
    /// Implements ICloneable through Clone below, which returns object, so callers cast the result
    /// back to this type.
    /// </summary>
    public class WaterSupplyLicenseApplication : WaterSupplyLicenseTableBase, IApplication, IBilling, ICloneable
    {
        [Key]
        [Required]
        public Guid Id { get; set; }
        /// <summary>
        /// The unmapped current-status property picks the entry with the latest Date. When two
        /// dates are equal, the one earlier in collection order wins, because OrderByDescending is
        /// stable. An empty or unloaded collection gives null.
        /// </summary>
        public ICollection<WaterSupplyLicenseApplicationStatus> WaterSupplyLicenseApplicationStatuses { get; set; } = new List<WaterSupplyLicenseApplicationStatus>();
        /// <summary>
        /// Clone does not carry the message history over to the copy.
        /// </summary>
        public ICollection<WaterSupplyLicenseApplicationMessage> WaterSupplyLicenseApplicationMessages { get; set; } = new List<WaterSupplyLicenseApplicationMessage>();

        // This is a property that is set when the application is copied.
        public bool IsCopy { get; set; } = false;

        // This is a property that is set when the application is submitted.
        public DateTime? DateSubmitted { get; set; } = null;

        // This is a field that holds the current application status for the application.
        [NotMapped]
        public WaterSupplyLicenseApplicationStatus? CurrentWaterSupplyLicenseApplicationStatus => WaterSupplyLicenseApplicationStatuses.Any() ? WaterSupplyLicenseApplicationStatuses.OrderByDescending(x => x.Date).FirstOrDefault() : null;

        /// <summary>
        /// Null when there is no status, when the latest entry's value row is not loaded, or when
        /// its Value is null.
        /// </summary>
        [NotMapped]
        public string? CurrentWaterSupplyLicenseApplicationStatusValue => CurrentWaterSupplyLicenseApplicationStatus?.WaterSupplyLicenseApplicationStatusValue?.Value;

        /// <summary>
        /// AccountNumber and CustomerId are stored, but Validate does not check them and Clone does
        /// not copy them.
        /// </summary>
        public string? AccountNumber { get; set; }

        public string? CustomerId { get; set; }

        /// <summary>
        /// Bill, Payment and PaymentStatus are unmapped, so they are never persisted. A fresh or
        /// cloned instance has a null Bill and Payment and the default PaymentStatus.
        /// </summary>
        [NotMapped]
        public Bill? Bill { get; set; }

        [NotMapped]
        public Payment? Payment { get; set; }

        [NotMapped]
        public PaymentStatus PaymentStatus { get; set; }

        /// <summary>
        /// With AllowEmptyStrings false, Required rejects null, empty and whitespace-only values
        /// such as "   ".
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Requested by is required.")]
        [MaxLength(50, ErrorMessage = "Requested by cannot be more than 50 characters.")]
        [Display(Name = "Requested by")]
        public string? RequestorName { get; set; }

        [MaxLength(50, ErrorMessage = "Job title cannot be more than 50 characters.")]
        [Display(Name = "Job title")]
        public string? RequestorJobTitle { get; set; }

        /// <summary>
        /// RegularExpressionAttribute only passes when the match covers the whole value, so even
        /// without a closing $ only 999-999-9999 passes and "555-123-45678" fails. An empty value
        /// skips the pattern and is left to Required.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Phone number is required.")]
        [RegularExpression(@"^\d{3}-\d{3}-\d{4}", ErrorMessage = "Please enter a valid US phone number in the format of 999-999-9999")]
        [Display(Name = "Phone number")]
        public string? RequestorPhoneNumber { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Company name is required.")]
        [MaxLength(50, ErrorMessage = "Company name cannot be more than 50 characters.")]
        [Display(Name = "Company name")]
        public string? RequestorCompanyName { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Email address is required.")]
        [MaxLength(50, ErrorMessage = "Email address cannot be more than 50 characters.")]
        [EmailAddress(ErrorMessage = "Please enter a valid email address.")]
        [Display(Name = "Email address")]
        public string? RequestorEmailAddress { get; set; }

        [MaxLength(50, ErrorMessage = "Project id cannot be more than 50 characters.")]
        [Display(Name = "Project id")]
        public string? ProjectId { get; set; }

        [MaxLength(100, ErrorMessage = "Project name cannot be more than 100 characters.")]
        [Display(Name = "Project name")]
        public string? ProjectName { get; set; }

        /// <summary>
        /// Unmapped and never set in this class. While it is false, which is its default, Validate
        /// demands a Site Plan file.
        /// </summary>
        [NotMapped]
        public bool IsProjectIdValid { get; set; }

        [Required(ErrorMessage = "Name is required.")]
        [MaxLength(50, ErrorMessage = "Name cannot be more than 50 characters.")]
        [Display(Name = "Name")]
        public string? PropertyOwnerName { get; set; }

        [MaxLength(50, ErrorMessage = "Company cannot be more than 50 characters.")]
        [Display(Name = "Company")]
        public string? PropertyCompanyName { get; set; }

        /// <summary>
        /// Required on a Guid? only rejects null; AllowEmptyStrings has no effect on a non-string.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Your role/affiliation is required.")]
        [Display(Name = "Your role/affiliation")]
        public Guid? PropertyRoleValueId { get; set; }

        /// <summary>
        /// Clone copies PropertyRoleValueId but not this navigation, so on the copy it stays null
        /// until EF loads or fixes it up.
        /// </summary>
        [ForeignKey("PropertyRoleValueId")]
        public PropertyRoleValue? PropertyRoleValue { get; set; }

        [Required(ErrorMessage = "Address is required.")]
        [MaxLength(50, ErrorMessage = "Address cannot be more than 50 characters.")]
        [Display(Name = "Address")]
        public string? PropertyOwnerAddressStreetAddress { get; set; }

        [Required(ErrorMessage = "City is required.")]
        [MaxLength(50, ErrorMessage = "City cannot be more than 50 characters.")]
        [Display(Name = "City")]
        public string? PropertyOwnerAddressCity { get; set; }

        [Required(ErrorMessage = "State is required.")]
        [MaxLength(50, ErrorMessage = "State cannot be more than 50 characters.")]
        [Display(Name = "State")]
        public string? PropertyOwnerAddressStateCode { get; set; }

        [ForeignKey("PropertyOwnerAddressStateCode")]
        public State? PropertyOwnerAddressState { get; set; }

        /// <summary>
        /// Accepts five digits or ZIP+4, e.g. 12345 or 12345-6789; 1234 or 123456 fails.
        /// </summary>
        [Required(ErrorMessage = "Zip code is required.")]
        [MaxLength(50)]
        [RegularExpression(@"^\d{5}$|^\d{5}-\d{4}$", ErrorMessage = "Zip code is invalid.")]
        [Display(Name = "Zip code")]
        public string? PropertyOwnerAddressZipCode { get; set; }

        [Required(ErrorMessage = "Phone number is required.")]
        [MaxLength(20)]
        [RegularExpression(@"^\d{3}-\d{3}-\d{4}", ErrorMessage = "Phone number is invalid.  Please enter a valid US phone number in the format of 999-999-9999")]
        [Display(Name = "Phone number")]
        public string? PropertyOwnerPhoneNumber { get; set; }

        /// <summary>
        /// Nullable so that an unanswered question fails Required while an answer of false passes.
        /// </summary>
        [Required(ErrorMessage = "Answer for 'Are there additional sources of water at this property?' is required.")]
        public bool? AdditionalWaterUseIsHasAdditionalSourcesOfWater { get; set; }

        /// <summary>
        /// Validate requires this text only when the answer above is true.
        /// </summary>
        [MaxLength(50, ErrorMessage = "What is the additional source of water? value cannot be more than 50 characters.")]
        [Display(Name = "What is the additional source of water?")]
        public string? AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation { get; set; }

        /// <summary>
        /// Same null-means-unanswered rule as the additional-sources question.
        /// </summary>
        [Required(ErrorMessage = "Answer for 'Will the property have a cooling tower?' is required.")]
        public bool? AdditionalWaterUseIsPropertyHasCoolingTower { get; set; }

        /// <summary>
        /// This and the next three answers have no Required attribute, so null is accepted.
        /// </summary>
        public bool? AdditionalWaterUseIsIncludesGreenRoof { get; set; }

        public bool? AdditionalWaterUseIsIncludesGrowHouseFacility { get; set; }

        public bool? AdditionalWaterUseIsIncludesCommercialLaundryOnSite { get; set; }

        public bool? AdditionalWaterUseIsIncludesCarWashFacilityOnSite { get; set; }

        /// <summary>
        /// Validate scans these for a file whose type value is exactly "Site Plan", which needs
        /// each file's type navigation loaded.
        /// </summary>
        [Display(Name = "Files")]
        public ICollection<WaterSupplyLicenseApplicationFile> WaterSupplyLicenseApplicationFiles { get; set; } = new List<WaterSupplyLicenseApplicationFile>();

        public bool DistributorAcknowledgmentHandwrittenSignatureTypeIsSelected { get; set; } = true;

        public bool ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureTypeIsSelected { get; set; } = true;

        /// <summary>
        /// Required on a byte array only rejects null, so Validate separately rejects a zero-length
        /// array.
        /// </summary>
        [Required(ErrorMessage = "Cross-connection acknowledgment is required.")]
        [Display(Name = "Cross-connection acknowledgment")]
        public byte[]? CrossConnectionAcknowledgmentESignature { get; set; }

        /// <summary>
        /// Validate does not check any of the distributor acknowledgment properties from here down
        /// to the participation ones, and Clone does not copy them.
        /// </summary>
        public bool DistributorAcknowledgmentIsRequired { get; set; }

        public bool DistributorAcknowledgmentHandwrittenSignatureFileIsDownloaded { get; set; }

        public WaterSupplyLicenseApplicationFile? DistributorAcknowledgmentHandwrittenSignatureFile { get; set; } = null;

        public DateTime? DistributorAcknowledgmentESignatureRequestSentOn { get; set; } = null;

        public bool DistributorAcknowledgmentESignatureApplicationIsRejected { get; set; } = false;

        public byte[]? DistributorAcknowledgmentESignature { get; set; } = null;

        /// <summary>
        /// The participation equivalent allocation acknowledgment properties are likewise left
        /// unchecked by Validate and uncopied by Clone.
        /// </summary>
        public bool ParticipationEquivalentAllocationAcknowledgmentIsRequired { get; set; }

        public bool ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFileIsDownloaded { get; set; }

        public WaterSupplyLicenseApplicationFile? ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile { get; set; } = null;

        public DateTime? ParticipationEquivalentAllocationAcknowledgmentESignatureRequestSentOn { get; set; } = null;

        public bool ParticipationEquivalentAllocationAcknowledgmentESignatureApplicationIsRejected { get; set; } = false;

        public byte[]? ParticipationEquivalentAllocationAcknowledgmentESignature { get; set; } = null;

        /// <summary>
        /// Validate also rejects a zero-length array here, which the attribute alone would accept.
        /// </summary>
        [Required(ErrorMessage = "Owner or authorized agent acknowledgment is required.")]
        [Display(Name = "Owner or authorized agent acknowledgment")]
        public byte[]? OwnerOrAuthorizedAgentAcknowledgmentESignature { get; set; }

        /// <summary>
        /// Constant true used as the comparison target for the Compare attributes below; JsonIgnore
        /// keeps it out of serialized JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsTrue { get { return true; } }

        /// <summary>
        /// Compare fails unless this equals IsTrue, so a false checkbox yields the error. The other
        /// two acknowledgment flags follow the same rule, and Clone leaves all three false.
        /// </summary>
        [Compare(nameof(IsTrue), ErrorMessage = "Acknowledgement of conditions is required.")]
        public bool IsAreConditionsReadAndAgreedUpon { get; set; }

        [Compare(nameof(IsTrue), ErrorMessage = "Acknowledgement of accuracy notice is required.")]
        public bool IsAccuracyNoticeReadAndAgreedUpon { get; set; }

        [Compare(nameof(IsTrue), ErrorMessage = "Acknowledgement of agreement is required.")]
        public bool IsAgreementReadAndAgreedUpon { get; set; }

        /// <summary>
        /// Starts from the base class's results and appends cross-field errors. No check returns
        /// early, so one call can report several problems at once.
        /// </summary>
        public override List<ValidationResult> Validate(ValidationContext validationContext)
        {
            var result = base.Validate(validationContext).ToList();

            // Matches the loaded lookup text exactly and case-sensitively. If only
            // WaterUseTypeValueId or TapSizeValueId is set and the navigation is null, this rule
            // is skipped.
            if ((WaterUseTypeValue != null) && (WaterUseTypeValue.Value == "Fire protection only"))
            {
                // Example: "Fire protection only" with tap 1" and an empty ProjectId adds two
                // errors, while any tap text outside these four adds none.
                if ((TapSizeValue != null) && (TapSizeValue.Value == "3/4\"" || TapSizeValue.Value == "1\"" || TapSizeValue.Value == "1 1/2\"" || TapSizeValue.Value == "2\""))
                {
                    if (string.IsNullOrEmpty(ProjectId))
                    {
                        result.Add(new ValidationResult("Project id is required.",  new List<string> { nameof(ProjectId) }));
                        // The second result is attached to WaterUseTypeValueId, so the same
                        // problem is reported against the water use type field too.
                        result.Add(new ValidationResult("Project id is required when requested tap size is 2\" or smaller.", new List<string> { nameof(WaterUseTypeValueId) }));
                    }
                }
            }

            // An unanswered question is left to the Required attribute; only a true answer with a
            // null or empty explanation fails.
            if (AdditionalWaterUseIsHasAdditionalSourcesOfWater.HasValue)
            {
                if (AdditionalWaterUseIsHasAdditionalSourcesOfWater.Value && String.IsNullOrEmpty(AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation))
                {
                    result.Add(new ValidationResult("What is the additional source of water? is required.", new List<string> { nameof(AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation) }));
                }
            }

            // Files whose type navigation is null never count, so a Site Plan whose type is not
            // loaded still triggers this error.
            if (!IsProjectIdValid)
            {
                if (!WaterSupplyLicenseApplicationFiles.Where(f => f.WaterSupplyLicenseApplicationFileTypeValue != null && f.WaterSupplyLicenseApplicationFileTypeValue.Value == "Site Plan").Any())
                {
                    result.Add(new ValidationResult("Site Plan is required.", new List<string> { nameof(WaterSupplyLicenseApplicationFiles) }));
                }
            }

            // Null and zero-length signature bytes both count as missing.
            if ((CrossConnectionAcknowledgmentESignature == null) || (CrossConnectionAcknowledgmentESignature?.Length == 0))
            {
                result.Add(new ValidationResult("Cross-connection acknowledgment is required.", new List<string> { nameof(CrossConnectionAcknowledgmentESignature) }));
            }
            
            // Same null-or-empty test for the owner or authorized agent signature.
            if ((OwnerOrAuthorizedAgentAcknowledgmentESignature == null) || (OwnerOrAuthorizedAgentAcknowledgmentESignature?.Length == 0))
            {
                result.Add(new ValidationResult("Owner or authorized agent acknowledgment is required.", new List<string> { nameof(OwnerOrAuthorizedAgentAcknowledgmentESignature) }));
            }

            return result;
        }
        /// <summary>
        /// Returns a new unsaved application with IsCopy set and the form answers copied. Statuses,
        /// messages, DateSubmitted, billing fields, IsProjectIdValid, signatures and acknowledgment
        /// flags are not carried over. WaterUseTypeValue, PropertyRoleValue and
        /// PropertyOwnerAddressState get only their ids, not their navigations.
        /// </summary>
        public object Clone()
        {
            // The files list is new, but its items are the same file objects, still holding the
            // source's ids and WaterSupplyLicenseApplicationId, so editing one changes it for both
            // applications.
            return new WaterSupplyLicenseApplication()
            {
                // Unset the Id - it will be set automatically when this is added to the database.
                Id = default,
                // Set the IsCopy property to true.
                IsCopy = true,
                // Copy simple properties
                RequestorName = this.RequestorName,
                RequestorJobTitle = this.RequestorJobTitle,
                RequestorPhoneNumber = this.RequestorPhoneNumber,
                RequestorCompanyName = this.RequestorCompanyName,
                RequestorEmailAddress = this.RequestorEmailAddress,
                ProjectId = this.ProjectId,
                ProjectName = this.ProjectName,
                PropertyAddressLine1 = this.PropertyAddressLine1,
                PropertyAddressLine2 = this.PropertyAddressLine2,
                PropertyAddressCity = this.PropertyAddressCity,
                PropertyCountyValueId = this.PropertyCountyValueId,
                PropertyCountyValue = this.PropertyCountyValue,
                PropertyUnincorporatedArea = this.PropertyUnincorporatedArea,
                PropertyAddressZipCode = this.PropertyAddressZipCode,
                LegalDescriptionIsDescribedInTheMetesAndBoundsSystem = this.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem,
                LegalDescriptionMetesAndBoundsDescription = this.LegalDescriptionMetesAndBoundsDescription,
                LegalDescriptionSubdivision = this.LegalDescriptionSubdivision,
                LegalDescriptionBlock = this.LegalDescriptionBlock,
                LegalDescriptionLot = this.LegalDescriptionLot,
                LegalDescriptionLotSizeInSqFt = this.LegalDescriptionLotSizeInSqFt,
                PropertyOwnerName = this.PropertyOwnerName,
                PropertyCompanyName = this.PropertyCompanyName,
                PropertyRoleValueId = this.PropertyRoleValueId,
                PropertyOwnerAddressStreetAddress = this.PropertyOwnerAddressStreetAddress,
                PropertyOwnerAddressCity = this.PropertyOwnerAddressCity,
                PropertyOwnerAddressStateCode = this.PropertyOwnerAddressStateCode,
                PropertyOwnerAddressZipCode = this.PropertyOwnerAddressZipCode,
                PropertyOwnerPhoneNumber = this.PropertyOwnerPhoneNumber,
                TapSizeValueId = this.TapSizeValueId,
                TapSizeValue = this.TapSizeValue,
                TapAreExistingTapsWithinPropertyBoundariesId = this.TapAreExistingTapsWithinPropertyBoundariesId,
                TapAreExistingTapsWithinPropertyBoundariesValue = this.TapAreExistingTapsWithinPropertyBoundariesValue,
                WaterUseTypeValueId = this.WaterUseTypeValueId,
                WaterUseIsFireProtectionRequiredForProperty = this.WaterUseIsFireProtectionRequiredForProperty,
                WaterUseSingleFamilyResidenceAreaInSqFt = this.WaterUseSingleFamilyResidenceAreaInSqFt,
                WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit = this.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit,
                WaterUseMixedUseBuildingNumberOfResidentialUnits = this.WaterUseMixedUseBuildingNumberOfResidentialUnits,
                WaterUseMixedUseBuildingCommercialAreaInSqFt = this.WaterUseMixedUseBuildingCommercialAreaInSqFt,
                WaterUseIrrigableAreaInSqFt = this.WaterUseIrrigableAreaInSqFt,
                WaterUseNonPotableTypeOfUseValueId = this.WaterUseNonPotableTypeOfUseValueId,
                WaterUseNonPotableTypeOfUseValue = this.WaterUseNonPotableTypeOfUseValue,
                WaterUseNonPotableIrrigableAreaInSqFt = this.WaterUseNonPotableIrrigableAreaInSqFt,
                WaterUseNumberOfMultiFamilyResidentialUnits = this.WaterUseNumberOfMultiFamilyResidentialUnits,
                WaterUseCommercialTypeOfBusiness = this.WaterUseCommercialTypeOfBusiness,
                AdditionalWaterUseIsHasAdditionalSourcesOfWater = this.AdditionalWaterUseIsHasAdditionalSourcesOfWater,
                AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation = this.AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation,
                AdditionalWaterUseIsPropertyHasCoolingTower = this.AdditionalWaterUseIsPropertyHasCoolingTower,
                AdditionalWaterUseIsIncludesGreenRoof = this.AdditionalWaterUseIsIncludesGreenRoof,
                AdditionalWaterUseIsIncludesGrowHouseFacility = this.AdditionalWaterUseIsIncludesGrowHouseFacility,
                AdditionalWaterUseIsIncludesCommercialLaundryOnSite = this.AdditionalWaterUseIsIncludesCommercialLaundryOnSite,
                AdditionalWaterUseIsIncludesCarWashFacilityOnSite = this.AdditionalWaterUseIsIncludesCarWashFacilityOnSite,
                WaterSupplyLicenseApplicationFiles = new List<WaterSupplyLicenseApplicationFile>(this.WaterSupplyLicenseApplicationFiles),
            };
        }
    }
}
