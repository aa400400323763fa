/*
 * Builds in-memory WaterSupplyLicenseApplication objects for the home tests; the tests save them
 * through Store.SaveApplication. Complete starts from Draft and fills in the rest, so both share
 * the address, the owner details and the first status. Lookup ids are chosen by value with Single,
 * which throws if a value is missing or appears twice.
 */
using System.Text;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Stubs.WebApi;

namespace BELMEZA.SP.Tests.Home
{
    /// <summary>
    /// Applications as the wizard leaves them: a draft carries its "Not Submitted" status, a
    /// complete one every answer, both signatures, the agreements, a message and an "Other" file.
    /// </summary>
    internal static class Applications
    {
        /// <summary>
        /// SVG bytes used for both signatures, so a complete application renders two signature
        /// images.
        /// </summary>
        public static readonly byte[] Signature = Encoding.UTF8.GetBytes(
            "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"500\" height=\"150\"><polyline points=\"20,100 80,40 140,110\" fill=\"none\" stroke=\"#000000\" stroke-width=\"2\"></polyline></svg>");

        /// <summary>
        /// Each call generates a new Guid, so drafts with the same address remain separate records.
        /// </summary>
        public static WaterSupplyLicenseApplication Draft(string address, string waterUse = "Single family residence")
        {
            var application = new WaterSupplyLicenseApplication
            {
                Id = Guid.NewGuid(), PropertyAddressLine1 = address, WaterUseTypeValueId = Lookups.WaterUseTypes.Single(t => t.Value == waterUse).Id,
                PropertyOwnerName = "Pat Doe", PropertyCompanyName = "Doe Homes", PropertyOwnerAddressStreetAddress = "1 Main St",
                PropertyOwnerAddressCity = "Northfield", PropertyOwnerAddressStateCode = "CO", PropertyOwnerAddressZipCode = "80000", PropertyOwnerPhoneNumber = "555-555-0101",
            };
            // The status is dated two days back and uses the first status lookup, which the status
            // history test reads as Not Submitted.
            application.WaterSupplyLicenseApplicationStatuses.Add(new() { Id = Guid.NewGuid(), Date = DateTime.UtcNow.AddDays(-2), WaterSupplyLicenseApplicationStatusValueId = Lookups.Statuses[0].Id });
            return application;
        }

        public static WaterSupplyLicenseApplication Complete(string address)
        {
            // Building on Draft means any change to Draft's fields also reaches every complete
            // application.
            var application = Draft(address);
            application.RequestorName = "Pat Doe";
            application.RequestorJobTitle = "Owner";
            application.RequestorPhoneNumber = "555-555-0101";
            application.RequestorCompanyName = "Doe Homes";
            application.RequestorEmailAddress = "local.user@example.com";
            // The project name is the value the copy test looks for in the wizard's inputs.
            application.ProjectName = "Birch Road house";
            application.PropertyAddressCity = "Northfield";
            application.PropertyCountyValueId = Lookups.Counties[0].Id;
            application.PropertyAddressZipCode = "80000";
            application.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem = false;
            // The subdivision name is the text View waits for to know that the summary has loaded.
            application.LegalDescriptionSubdivision = "Birch Park";
            application.LegalDescriptionBlock = "2";
            application.LegalDescriptionLot = "7";
            application.LegalDescriptionLotSizeInSqFt = 6500;
            application.PropertyRoleValueId = Lookups.PropertyRoles[0].Id;
            application.TapSizeValueId = Lookups.TapSizes[0].Id;
            application.TapAreExistingTapsWithinPropertyBoundariesId = Lookups.NoYesUnsureAnswers[0].Id;
            application.WaterUseIsFireProtectionRequiredForProperty = false;
            application.WaterUseSingleFamilyResidenceAreaInSqFt = 2400;
            application.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit = false;
            application.AdditionalWaterUseIsHasAdditionalSourcesOfWater = false;
            application.AdditionalWaterUseIsPropertyHasCoolingTower = false;
            application.CrossConnectionAcknowledgmentESignature = Signature;
            application.OwnerOrAuthorizedAgentAcknowledgmentESignature = Signature;
            // A chained assignment sets all three agreement flags to true.
            application.IsAreConditionsReadAndAgreedUpon = application.IsAccuracyNoticeReadAndAgreedUpon = application.IsAgreementReadAndAgreedUpon = true;
            // The application message and the file message both use this representative.
            var representative = Lookups.TapSalesRepresentatives[0].Id;
            application.WaterSupplyLicenseApplicationMessages.Add(new() { Id = Guid.NewGuid(), TapSalesRepresentativeId = representative, Date = DateTime.UtcNow, Message = "Please add the meter location to the site plan." });
            // Only the file's metadata is set here. The name and extension are stored separately,
            // and 20480 bytes is displayed as 20.0 KB.
            var file = new WaterSupplyLicenseApplicationFile
            {
                Id = Guid.NewGuid(), Filename = "fixture-schedule", FileExtension = "xlsx", FileSizeInBytes = 20480, DateUploaded = DateTime.UtcNow.AddDays(-2),
                WaterSupplyLicenseApplicationFileTypeValueId = Lookups.FileTypes.Single(t => t.Value == "Other").Id,
            };
            file.WaterSupplyLicenseApplicationFileStatuses.Add(new() { Id = Guid.NewGuid(), Date = file.DateUploaded, WaterSupplyLicenseApplicationFileStatusValueId = Lookups.FileStatuses[1].Id });
            // The file message carries the file's own Id so that it links back to this file.
            file.WaterSupplyLicenseApplicationFileMessages.Add(new() { Id = Guid.NewGuid(), WaterSupplyLicenseApplicationFileId = file.Id, TapSalesRepresentativeId = representative, Date = DateTime.UtcNow, Message = "The fixture count matches the plan." });
            application.WaterSupplyLicenseApplicationFiles.Add(file);
            return application;
        }
    }
}
