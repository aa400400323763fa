/*
 * Exercises the water supply license application wizard that opens from the home page, step by
 * step, against the hosted API. The rendered home page is kept in _home, which every helper reads.
 * Finding and acting run through Act on the renderer's thread, and WaitForAssertion covers the
 * results that arrive asynchronously. Seed stores complete applications directly in the Store, and
 * OpenNew or OpenEdit open the wizard on a new or seeded application. The tests cover prefilling,
 * step navigation, field validation, dependent-field resets, file checks and uploads,
 * acknowledgments and signatures, the review agreements, saving with validation, and submission.
 * Results are checked both in the markup and in the Store.
 */
using System.Text;
using AngleSharp.Dom;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Stubs.WebApi;
using BELMEZA.SP.Tests.Home;
using BELMEZA.SP.Web.RCL.Components.Home;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BELMEZA.SP.Tests.Wizard
{
    public class ApplicationWizardTests : PortalContext
    {
        /// <summary>
        /// Set by OpenHome and used by every helper, so OpenHome or OpenNew must run before the
        /// others.
        /// </summary>
        private IRenderedComponent<HomeComponent> _home;

        private void Wait(Action assertion) => _home.WaitForAssertion(assertion);

        // Finds and acts on the renderer's thread, so a render still queued cannot come in between.
        private Task Act(Action action) => _home.InvokeAsync(action);

        /// <summary>
        /// A stored complete application with the status (and a Site Plan), changed as asked.
        /// </summary>
        private WaterSupplyLicenseApplication Seed(string status = "Not Submitted", bool withSitePlan = true, Action<WaterSupplyLicenseApplication> change = null)
        {
            // Begins from the test helper's complete application for the address, so only the
            // status, any changes and the file differ between tests.
            var application = Applications.Complete("9 Pine St");
            // Dates the status a day back and takes its id from the lookup whose value matches, so
            // an unknown status name makes First throw.
            application.WaterSupplyLicenseApplicationStatuses.Add(new() { Id = Guid.NewGuid(), Date = DateTime.UtcNow.AddDays(-1), WaterSupplyLicenseApplicationStatusValueId = Lookups.Statuses.First(s => s.Value == status).Id });
            // Runs before saving, so the tests' changes are what the Store holds.
            change?.Invoke(application);
            // Saves without submitting, so the application keeps the status given here.
            Store.SaveApplication(application, submit: false);
            // Attaches a small file under the first file type, which the Site Plan checks in these
            // tests treat as the Site Plan.
            if (withSitePlan) Store.AddApplicationFile(application.Id, Lookups.FileTypes[0].Id, "seeded plan.pdf", [1, 2, 3]);
            return application;
        }

        private WaterSupplyLicenseApplication Stored(Guid id) => Store.GetApplication(id);

        private WaterSupplyLicenseApplicationFile SitePlan(Guid id) =>
            Stored(id).WaterSupplyLicenseApplicationFiles.SingleOrDefault(f => f.WaterSupplyLicenseApplicationFileTypeValue.Value == "Site Plan");

        private void OpenHome()
        {
            _home = Render<HomeComponent>();
            // The list footer text shows that the applications have loaded.
            Wait(() => Assert.Contains("Showing page", _home.Markup));
        }

        private async Task OpenNew()
        {
            OpenHome();
            // The wizard markup appears only after the click's handler finishes, so the wait
            // follows.
            await Act(() => _home.FindAll("button").First(b => b.TextContent == "New Application").Click());
            Wait(() => Assert.Contains("kt_wizard", _home.Markup));
        }

        private async Task OpenEdit(WaterSupplyLicenseApplication application)
        {
            // Reuses an already rendered home page, so a test can open a new application and then
            // edit a seeded one in the same render.
            if (_home == null) OpenHome();
            // Clicks the first Edit link, which is the seeded application when the Store holds
            // just one.
            _home.WaitForElement("a[title=Edit]");
            await Act(() => _home.Find("a[title=Edit]").Click());
            // The wizard counts as loaded once the requestor field shows the seeded application's
            // name.
            Wait(() => Assert.Equal(application.RequestorName, Field("RequestorName").GetAttribute("value")));
        }

        private IElement Wizard => _home.Find("#waterSupplyLicenseApplicationWizardModal");

        /// <summary>
        /// The step the wizard marks as current, by its trimmed heading text.
        /// </summary>
        private string CurrentStep => Wizard.QuerySelector(".wizard-step[data-wizard-state=current]").TextContent.Trim();

        private async Task Step(string title)
        {
            await Act(() => _home.FindAll(".wizard-step").First(s => s.TextContent.Contains(title)).Click());
            // A step is reached only when the wizard reports it as current, not merely when its
            // tab was clicked.
            Wait(() => Assert.Equal(title, CurrentStep));
        }

        /// <summary>
        /// Inputs are named by their bound model path, so matching the end ".Name" finds a field
        /// whatever its parent object is; the selector is built from the given name.
        /// </summary>
        private IElement Field(string name) => _home.Find($"#waterSupplyLicenseApplicationWizardModal [name$='.{name}']");

        private IElement Button(string text) => Wizard.QuerySelectorAll("button").First(b => b.TextContent.Trim() == text);

        private IElement Link(string text) => Wizard.QuerySelectorAll("a").First(a => a.TextContent.Trim() == text);

        /// <summary>
        /// Picks a value in a select and clicks it, as a click is what resets the dependent fields.
        /// </summary>
        private Task Choose(string name, string text) => Act(() =>
        {
            // Selects by option text but sets the option's value, so the bound id or code is what
            // changes.
            Field(name).Change(Field(name).QuerySelectorAll("option").First(o => o.TextContent == text).GetAttribute("value"));
            Field(name).Click();
        });

        private Task Change(string name, string value) => Act(() => Field(name).Change(value));

        private Task Click(Func<IElement> find) => Act(() => find().Click());

        private Task Save() => Click(() => _home.Find("#waterSupplyLicenseApplicationWizardModal .modal-footer .btn-primary"));

        /// <summary>
        /// The index picks among the file inputs rendered at that moment, so 0 is the first input
        /// on the current step.
        /// </summary>
        private Task Pick(int input, InputFileContent file) => Act(() => _home.FindComponents<InputFile>()[input].UploadFiles(file));

        /// <summary>
        /// Bytes whose values run 0 to 250 and start again, so Bytes(3) is 0, 1, 2.
        /// </summary>
        private static byte[] Bytes(int size) => Enumerable.Range(0, size).Select(i => (byte)(i % 251)).ToArray();

        [Fact]
        public async Task J16_new_application_prefills_the_owner_and_every_step_is_reachable()
        {
            // The returned application gives the home list an Edit link for the edit at the end of
            // the test.
            var returned = Seed("Returned to Customer");
            await OpenNew();

            await Step("Property");
            // A new application prefills the owner from the signed-in user's claims: name, company
            // and state.
            Assert.Equal("Pat Doe", Field("PropertyOwnerName").GetAttribute("value"));
            Assert.Equal("Doe Homes", Field("PropertyCompanyName").GetAttribute("value"));
            Assert.Equal("CO", Field("PropertyOwnerAddressStateCode").GetAttribute("value"));

            // Next moves through the remaining steps in this order, and each step must become
            // current before the next click.
            foreach (var title in new[] { "Water Use", "Files", "Acknowledgments", "Review" })
            {
                await Click(() => Button("Next"));
                Wait(() => Assert.Equal(title, CurrentStep));
            }
            Assert.Contains(_home.FindAll("button"), b => b.TextContent == "Submit");
            await Click(() => Button("Previous"));
            // Previous from Review goes back to Acknowledgments, recognised by its owner
            // acknowledgment text.
            Wait(() => Assert.Contains("Owner or authorized agent acknowledgment", Wizard.TextContent));

            await Step("General");
            // The first step has no Previous button.
            Assert.DoesNotContain(_home.FindAll("button"), b => b.TextContent == "Previous");
            // The button after the label opens the project id explanation; the wizard modal is
            // expected to be shown as well.
            await Click(() => Wizard.QuerySelector("label + button"));
            Assert.True(ModalShown("waterSupplyLicenseApplicationProjectIdFieldExplanationModal"));
            Assert.True(ModalShown("waterSupplyLicenseApplicationWizardModal"));

            // Opening the seeded application after a new one checks that the wizard loads its
            // saved values.
            await OpenEdit(returned);
        }

        [Fact]
        public async Task J17_general_property_and_water_use_show_messages_and_reset_dependent_fields()
        {
            await OpenNew();
            // The phone and email messages appear on change, before any save.
            await Change("RequestorPhoneNumber", "123");
            await Change("RequestorEmailAddress", "nobody");
            Assert.Contains("Please enter a valid US phone number in the format of 999-999-9999", Wizard.TextContent);
            Assert.Contains("Please enter a valid email address.", Wizard.TextContent);

            await Step("Property");
            // Choosing the unincorporated county adds a free-text area field that other counties
            // do not show.
            await Choose("PropertyCountyValueId", "Unincorporated Area");
            await Change("PropertyUnincorporatedArea", "Far out");
            await Choose("PropertyCountyValueId", "Denver");
            // Switching to a named county removes the area field.
            Assert.Empty(_home.FindAll("[name$='.PropertyUnincorporatedArea']"));
            await Choose("PropertyCountyValueId", "Unincorporated Area");
            // Coming back shows the area field empty, so the earlier value was cleared, not kept.
            Assert.Equal("", Field("PropertyUnincorporatedArea").GetAttribute("value") ?? "");

            // The legal description switches between a metes and bounds text and block and lot
            // fields, and each switch clears the fields of the other form.
            await Choose("LegalDescriptionIsDescribedInTheMetesAndBoundsSystem", "Yes");
            await Change("LegalDescriptionMetesAndBoundsDescription", "From the oak, north 40 feet");
            await Choose("LegalDescriptionIsDescribedInTheMetesAndBoundsSystem", "No");
            await Change("LegalDescriptionBlock", "7");
            // Four digits fail the zip code rule.
            await Change("PropertyOwnerAddressZipCode", "8000");
            Assert.Contains("Zip code is invalid.", Wizard.TextContent);
            await Choose("LegalDescriptionIsDescribedInTheMetesAndBoundsSystem", "Yes");
            Assert.Equal("", Field("LegalDescriptionMetesAndBoundsDescription").GetAttribute("value") ?? "");
            await Choose("LegalDescriptionIsDescribedInTheMetesAndBoundsSystem", "No");
            Assert.Equal("", Field("LegalDescriptionBlock").GetAttribute("value") ?? "");

            await Step("Water Use");
            await Choose("WaterUseTypeValueId", "Commercial");
            await Change("WaterUseCommercialTypeOfBusiness", "Bakery");
            // Switching to multi-family removes the commercial business field and shows the unit
            // count field.
            await Choose("WaterUseTypeValueId", "Multi-family residential");
            await Change("WaterUseNumberOfMultiFamilyResidentialUnits", "1");
            // One unit is below the allowed 2 to 250,000.
            Assert.Contains("Number of units must be a whole number within the range of 2 to 250,000.", Wizard.TextContent);
            Assert.Empty(_home.FindAll("[name$='.WaterUseCommercialTypeOfBusiness']"));
            await Choose("WaterUseTypeValueId", "Commercial");
            // Going back to Commercial shows the business field empty.
            Assert.Equal("", Field("WaterUseCommercialTypeOfBusiness").GetAttribute("value") ?? "");
        }

        [Fact]
        public async Task J18_files_are_checked_uploaded_in_chunks_listed_and_deleted()
        {
            // No Site Plan is seeded, so the one picked here is the only one stored.
            var application = Seed(withSitePlan: false);
            await OpenEdit(application);
            await Step("Files");
            // A file of 600,000 bytes.
            var bytes = Bytes(600_000);

            // Clicking the drop zone asks the script to open the browse dialog of the hidden file
            // input.
            await Click(() => _home.Find(".dropzone"));
            Assert.Single(JSInterop.Invocations["sp.openInputFileBrowseDialog"]);
            await Pick(0, InputFileContent.CreateFromText("plan", "plan.txt"));
            // Only .pdf and .xlsx files are accepted.
            Assert.Contains("The file type is not allowed.  Allowable file types are: .pdf, .xlsx.", Wizard.TextContent);
            // The second file input takes several files at once and rejects a batch of 11 against
            // its limit of 10.
            await Act(() => _home.FindComponents<InputFile>()[1].UploadFiles(Enumerable.Range(0, 11).Select(i => InputFileContent.CreateFromBinary(Bytes(10), $"other {i}.pdf")).ToArray()));
            Assert.Contains("No more than 10 files may be chosen at once; 11 were chosen.", Wizard.TextContent);
            await Pick(0, InputFileContent.CreateFromBinary(bytes, "site plan.pdf"));
            // A valid file waits as a pending upload until Save.
            Assert.Contains("Pending uploads", Wizard.TextContent);

            await Save();
            // Save shows the upload progress modal and hides it once the upload ends, and the hide
            // is what the test waits for.
            Wait(() => Assert.True(ModalShown("waterSupplyLicenseApplicationUploadFileModal", false)));
            Assert.Equal("site plan.pdf", SitePlan(application.Id).FilenameAndExtension);
            // The Store holds the whole file unchanged, so its pieces arrived complete and in
            // order.
            Assert.Equal(bytes, Store.GetFile("site plan.pdf"));
            Wait(() => Assert.Contains("Your updates have been saved successfully.", _home.Markup));
            Assert.DoesNotContain("Pending uploads", Wizard.TextContent);
            // After saving, the file moves from the pending list to the stored file list.
            Assert.Contains("site plan.pdf", Wizard.QuerySelector(".card-body").TextContent);

            await Click(() => Link("Delete"));
            // Delete asks for confirmation, naming the file.
            Wait(() => Assert.Contains("Are you sure you want to delete \"site plan.pdf\"?", _home.Markup));
            await Click(() => _home.Find("#waterSupplyLicenseApplicationFileDeletionConfirmationModal .btn-danger"));
            Wait(() => Assert.Contains("\"site plan.pdf\" has been deleted successfully.", _home.Markup));
            // Confirming removes both the Site Plan record and its stored content.
            Assert.Null(SitePlan(application.Id));
            Assert.Null(Store.GetFile("site plan.pdf"));
            // Only the file list's first entry is checked after the deletion.
            Assert.StartsWith("fixture-schedule.xlsx", Wizard.QuerySelector(".card-body").TextContent.Trim());
        }

        [Fact]
        public async Task J19_acknowledgments_are_signed_the_signed_form_uploads_with_save_and_an_esignature_request_is_dated()
        {
            var application = Seed(change: a =>
            {
                // Clearing both e-signatures leaves the two signature pads empty to be signed.
                a.CrossConnectionAcknowledgmentESignature = a.OwnerOrAuthorizedAgentAcknowledgmentESignature = null;
                // Requiring the distributor and participation acknowledgments adds their
                // handwritten or e-signature choices to the step.
                a.DistributorAcknowledgmentIsRequired = a.ParticipationEquivalentAllocationAcknowledgmentIsRequired = true;
            });
            await OpenEdit(application);
            await Step("Acknowledgments");
            for (int pad = 0; pad < 2; pad++)
            {
                // A local function, so each action finds the pad again after the previous action's
                // render.
                IElement Pad() => _home.FindAll("svg[aria-label='Signature pad']")[pad];
                // Down, move and up on each pad draw one stroke, which is saved as the SVG checked
                // after saving.
                await Act(() => Pad().PointerDown(new PointerEventArgs { OffsetX = 10, OffsetY = 10 }));
                await Act(() => Pad().PointerMove(new PointerEventArgs { OffsetX = 40, OffsetY = 30 }));
                await Act(() => Pad().PointerUp(new PointerEventArgs { OffsetX = 40, OffsetY = 30 }));
            }

            // The download is named from the application's address and the acknowledgment.
            await Click(() => Link("Download"));
            Wait(() => Assert.Equal("BELMEZA Water Supply License Application - 9 Pine St - Distributor Acknowledgment.pdf",
                JSInterop.Invocations["window.downloadFileFromStream"].Single().Arguments[0]));
            await Pick(0, InputFileContent.CreateFromBinary(Bytes(1000), "signed form.pdf"));
            // A signed form picked here is kept until Save or Submit.
            Assert.Contains("\"signed form.pdf\" will be uploaded when you click Save or Submit.", Wizard.TextContent);

            // The last radio button picks the e-signature request for the participation
            // acknowledgment.
            await Act(() => _home.FindAll("input[type=radio]").Last().Change(true));
            await Click(() => Link("here"));
            // The "here" link sends the request and the step shows that it was sent.
            Wait(() => Assert.Contains("Request sent", Wizard.TextContent));

            await Step("Review");
            // The review lists the pending signed form under its acknowledgment.
            Assert.Contains("signed form.pdf", Wizard.QuerySelectorAll("h4").First(h => h.TextContent == "Distributor acknowledgment").ParentElement.TextContent);
            await Save();
            Wait(() => Assert.Contains("Your updates have been saved successfully.", _home.Markup));
            var stored = Stored(application.Id);
            Assert.StartsWith("<svg", Encoding.UTF8.GetString(stored.CrossConnectionAcknowledgmentESignature));
            Assert.StartsWith("<svg", Encoding.UTF8.GetString(stored.OwnerOrAuthorizedAgentAcknowledgmentESignature));
            // Downloading the form is recorded on the stored application.
            Assert.True(stored.DistributorAcknowledgmentHandwrittenSignatureFileIsDownloaded);
            Assert.Equal("signed form.pdf", stored.DistributorAcknowledgmentHandwrittenSignatureFile.FilenameAndExtension);
            Assert.Equal("Distributor Acknowledgment", stored.DistributorAcknowledgmentHandwrittenSignatureFile.WaterSupplyLicenseApplicationFileTypeValue.Value);
            Assert.NotNull(Store.GetFile("signed form.pdf"));
            // The radio choice is stored as e-signature, and the request time as the sent date.
            Assert.False(stored.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureTypeIsSelected);
            Assert.NotNull(stored.ParticipationEquivalentAllocationAcknowledgmentESignatureRequestSentOn);
        }

        [Fact]
        public async Task J20_review_shows_the_summary_and_the_agreement_checkboxes()
        {
            // Clears the three agreement flags, so ticking the boxes is the only way they become
            // true.
            var application = Seed(change: a => a.IsAreConditionsReadAndAgreedUpon = a.IsAccuracyNoticeReadAndAgreedUpon = a.IsAgreementReadAndAgreedUpon = false);
            await OpenEdit(application);
            await Step("Review");
            Assert.Contains("9 Pine St", Wizard.TextContent);
            Assert.Contains("seeded plan.pdf", Wizard.TextContent);
            foreach (var heading in new[] { "License Conditions", "Accuracy of Information Provided", "Agreement" })
                Assert.Contains(Wizard.QuerySelectorAll("h2"), h => h.TextContent == heading);

            // The three checkboxes are the three agreements, ticked in the order their headings
            // appear.
            foreach (var index in Enumerable.Range(0, 3)) await Act(() => Wizard.QuerySelectorAll("input[type=checkbox]")[index].Change(true));
            await Save();
            Wait(() => Assert.Contains("Your updates have been saved successfully.", _home.Markup));
            var stored = Stored(application.Id);
            Assert.True(stored.IsAreConditionsReadAndAgreedUpon && stored.IsAccuracyNoticeReadAndAgreedUpon && stored.IsAgreementReadAndAgreedUpon);
        }

        [Fact]
        public async Task J21_save_lists_the_validation_issues_or_stores_the_application()
        {
            var application = Seed(withSitePlan: false);
            await OpenNew();
            // Saving an empty new application opens the issues modal, which lists every failed
            // rule at once.
            await Save();
            Wait(() => Assert.Contains("Requested by is required.", _home.Find("#validationIssuesModal").TextContent));
            Assert.True(ModalShown("validationIssuesModal"));
            Assert.Contains("Acknowledgement of agreement is required.", _home.Find("#validationIssuesModal").TextContent);
            // The failed save stored nothing: the only application is the seeded one.
            Assert.Equal(1, Store.GetApplicationsPage(new() { PageSize = 5, PageIndex = 1 }).TotalRecordCount);

            await OpenEdit(application);
            // The seeded application passes every rule but the missing Site Plan.
            await Save();
            Wait(() => Assert.Contains("Site Plan is required.", _home.Find("#validationIssuesModal").TextContent));

            // A chosen Site Plan is uploaded by Save before the rules run, so it counts.
            await Change("ProjectName", "Pine duplex");
            await Step("Files");
            await Pick(0, InputFileContent.CreateFromBinary(Bytes(10), "new plan.pdf"));
            await Save();
            Wait(() => Assert.Contains("Your updates have been saved successfully.", _home.Markup));
            var stored = Stored(application.Id);
            Assert.Equal("Pine duplex", stored.ProjectName);
            Assert.Equal("new plan.pdf", SitePlan(application.Id).FilenameAndExtension);
            // Saving does not change the status; only submitting does.
            Assert.Equal("Not Submitted", stored.CurrentWaterSupplyLicenseApplicationStatusValue);
        }

        [Fact]
        public async Task J22_submit_stores_the_date_and_next_status_and_links_to_response_times()
        {
            var application = Seed();
            await OpenEdit(application);
            await Step("Review");
            // Submitting the form on Review sends the application.
            await Act(() => _home.Find("#waterSupplyLicenseApplicationWizardModal form").Submit());
            Wait(() => Assert.True(ModalShown("recordSubmittedSuccessfullyModal")));
            // A successful submission hides the wizard and shows the confirmation.
            Assert.True(ModalShown("waterSupplyLicenseApplicationWizardModal", false));
            var stored = Stored(application.Id);
            Assert.NotNull(stored.DateSubmitted);
            // Submission stores the submission date and moves the status from Not Submitted to
            // Received.
            Assert.Equal("Received", stored.CurrentWaterSupplyLicenseApplicationStatusValue);

            // The confirmation's link leads to the response times page.
            await Click(() => _home.Find("#recordSubmittedSuccessfullyModal a"));
            Wait(() => Assert.EndsWith("/responsetimes", Services.GetRequiredService<NavigationManager>().Uri));
        }
    }
}
