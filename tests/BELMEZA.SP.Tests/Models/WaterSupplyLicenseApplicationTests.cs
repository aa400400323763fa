using System.ComponentModel.DataAnnotations;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Xunit;

namespace BELMEZA.SP.Tests.Models
{
    public class WaterSupplyLicenseApplicationTests
    {
        /// <summary>
        /// Calls the model's own Validate directly, so only the rules inside that method run, not
        /// the property attributes.
        /// </summary>
        private static List<string> Errors(WaterSupplyLicenseApplication application) =>
            application.Validate(new ValidationContext(application)).Select(r => r.ErrorMessage).ToList();

        /// <summary>
        /// Both signatures set and a valid project id give a base with none of those errors, so
        /// each test changes one thing.
        /// </summary>
        private static WaterSupplyLicenseApplication Signed() => new()
        {
            CrossConnectionAcknowledgmentESignature = new byte[] { 1 },
            OwnerOrAuthorizedAgentAcknowledgmentESignature = new byte[] { 1 },
            IsProjectIdValid = true
        };

        [Fact]
        public void A_site_plan_is_required_unless_the_project_id_is_valid()
        {
            var application = Signed();
            // A project id that is not valid makes a site plan required.
            application.IsProjectIdValid = false;
            Assert.Contains("Site Plan is required.", Errors(application));

            // The file qualifies through its type navigation object's Value of "Site Plan", not
            // through a lookup id.
            application.WaterSupplyLicenseApplicationFiles.Add(new WaterSupplyLicenseApplicationFile { WaterSupplyLicenseApplicationFileTypeValue = new() { Value = "Site Plan" } });
            Assert.DoesNotContain("Site Plan is required.", Errors(application));
        }

        /// <summary>
        /// Fire-protection-only use needs a project id with a 2" tap but not with a 3" tap, and
        /// setting ProjectId clears the error in both cases.
        /// </summary>
        [Theory]
        [InlineData("2\"", true)]
        [InlineData("3\"", false)]
        public void Fire_protection_only_with_a_small_tap_needs_a_project_id(string tapSize, bool isRequired)
        {
            var application = Signed();
            application.WaterUseTypeValue = new() { Value = "Fire protection only" };
            application.TapSizeValue = new() { Value = tapSize };

            Assert.Equal(isRequired, Errors(application).Contains("Project id is required."));
            application.ProjectId = "P-1";
            Assert.DoesNotContain("Project id is required.", Errors(application));
        }

        [Fact]
        public void Additional_sources_of_water_need_an_explanation()
        {
            var application = Signed();
            // Turning on additional water sources requires the explanation field, and filling it
            // clears the error.
            application.AdditionalWaterUseIsHasAdditionalSourcesOfWater = true;
            Assert.Contains("What is the additional source of water? is required.", Errors(application));

            application.AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation = "Well";
            Assert.DoesNotContain("What is the additional source of water? is required.", Errors(application));
        }

        [Fact]
        public void Both_signatures_are_required_and_must_not_be_empty()
        {
            var application = Signed();
            // An empty array is rejected just like null.
            application.CrossConnectionAcknowledgmentESignature = Array.Empty<byte>();
            application.OwnerOrAuthorizedAgentAcknowledgmentESignature = null;

            var errors = Errors(application);
            Assert.Contains("Cross-connection acknowledgment is required.", errors);
            Assert.Contains("Owner or authorized agent acknowledgment is required.", errors);
        }

        [Fact]
        public void Clone_makes_a_new_copy_without_statuses_signatures_or_agreements()
        {
            var application = Signed();
            application.Id = Guid.NewGuid();
            application.PropertyAddressLine1 = "1 Main St";
            application.TapAreExistingTapsWithinPropertyBoundariesId = Guid.NewGuid();
            application.IsAgreementReadAndAgreedUpon = true;
            application.DateSubmitted = DateTime.UtcNow;
            application.WaterSupplyLicenseApplicationStatuses.Add(new WaterSupplyLicenseApplicationStatus());
            application.WaterSupplyLicenseApplicationFiles.Add(new WaterSupplyLicenseApplicationFile { Id = Guid.NewGuid() });

            // Clone returns object, so the result is cast back to the entity type.
            var copy = (WaterSupplyLicenseApplication)application.Clone();

            // The copy gets an empty Id and is marked as a copy, while the address and the
            // existing-taps answer carry over.
            Assert.Equal(Guid.Empty, copy.Id);
            Assert.True(copy.IsCopy);
            Assert.Equal("1 Main St", copy.PropertyAddressLine1);
            Assert.Equal(application.TapAreExistingTapsWithinPropertyBoundariesId, copy.TapAreExistingTapsWithinPropertyBoundariesId);
            // The file collections hold equal elements. Clearing the copy's collection leaves the
            // original with its one file, which shows the copy has its own list.
            Assert.Equal(application.WaterSupplyLicenseApplicationFiles, copy.WaterSupplyLicenseApplicationFiles);
            copy.WaterSupplyLicenseApplicationFiles.Clear();
            Assert.Single(application.WaterSupplyLicenseApplicationFiles);
            // The signature, the agreement, the submission date and the statuses are all left
            // unset on the copy.
            Assert.Null(copy.CrossConnectionAcknowledgmentESignature);
            Assert.False(copy.IsAgreementReadAndAgreedUpon);
            Assert.Null(copy.DateSubmitted);
            Assert.Empty(copy.WaterSupplyLicenseApplicationStatuses);
        }
    }
}
