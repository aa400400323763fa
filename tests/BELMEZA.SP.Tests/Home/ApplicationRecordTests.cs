/*
 * Exercises the per-application actions reached from the home list: requesting access, the
 * summary, messages, status history, downloading the record summary, copying, deleting and
 * downloading a file. The constructor saves one complete, submitted application with an uploaded
 * site plan, so each test begins with that row in the store. Open renders HomeComponent once and
 * reuses it. Click finds and clicks in a single dispatcher call, and Shows waits because modals
 * fill in as the API answers.
 */
using System.Text;
using AngleSharp.Dom;
using BELMEZA.SP.Stubs.WebApi;
using BELMEZA.SP.Web.RCL.Components.Home;
using BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.FileSummary;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Uploads;
using Bunit;
using Xunit;

namespace BELMEZA.SP.Tests.Home
{
    public class ApplicationRecordTests : PortalContext
    {
        private const string Summary = "waterSupplyLicenseApplicationSummaryModal", Download = "downloadApplicationFileModal";
        /// <summary>
        /// The string is 18 ASCII bytes, which is why the file-summary test expects "18 bytes". It
        /// also starts with the PDF header.
        /// </summary>
        private static readonly byte[] SitePlan = Encoding.ASCII.GetBytes("%PDF-1.4 site plan");

        /// <summary>
        /// The seeded application's id, used to delete it through the store and to check that it is
        /// gone.
        /// </summary>
        private readonly Guid _id;
        private IRenderedComponent<HomeComponent> _home;

        public ApplicationRecordTests()
        {
            // Complete already holds fixture-schedule.xlsx as a file record with no stored
            // content. Only the site plan gets real bytes here, and the two not-found and download
            // tests rely on that difference.
            _id = Store.SaveApplication(Applications.Complete("12 Birch Rd"), submit: true);
            Store.AddApplicationFile(_id, Lookups.FileTypes.Single(t => t.Value == "Site Plan").Id, "site-plan.pdf", SitePlan);
        }

        /// <summary>
        /// Requires _home to be rendered, so a test must call Open or View before using it.
        /// </summary>
        private IElement Modal(string id) => _home.Find("#" + id);

        /// <summary>
        /// Waits until the modal shows the text (the page renders between the API's answers).
        /// </summary>
        private void Shows(string id, string text) => _home.WaitForAssertion(() => Assert.Contains(text, Modal(id).TextContent));

        /// <summary>
        /// Clicks the element with that text inside the element found by within (found and
        /// clicked in one step, so no render falls between).
        /// </summary>
        private void Click(string within, string selector, string text, string beside = null) => _home.InvokeAsync(() =>
            _home.Find(within).QuerySelectorAll(selector).Single(e => e.TextContent.Trim() == text && (beside == null || e.Closest("dl").TextContent.Contains(beside))).Click()).Wait();

        /// <summary>
        /// ??= renders the component on the first call only, so later calls act on the same page
        /// without reloading it. Find returns the first row, and Single throws unless that row has
        /// exactly one link with the given action text.
        /// </summary>
        private void Open(string action = null)
        {
            _home ??= Render<HomeComponent>();
            _home.WaitForAssertion(() => Assert.NotEmpty(_home.FindAll("tbody tr")));
            if (action != null) Click("tbody tr", "a.navi-link", action);
        }

        /// <summary>
        /// Waits for the subdivision set by Complete, which shows the summary's details have loaded
        /// and not only the modal.
        /// </summary>
        private void View()
        {
            Open("View");
            Shows(Summary, "Birch Park");
        }

        [Fact]
        public void J8_requests_access_to_an_application()
        {
            const string modal = "waterSupplyLicenseApplicationRequestAccessModal";
            Open();
            Click(".card-toolbar", "button", "Request Access");
            _home.WaitForAssertion(() => Assert.True(ModalShown(modal)));

            // An empty submit produces both required-field messages.
            Click("#" + modal, "button", "Submit Request");
            Shows(modal, "Property address is required.");
            Shows(modal, "Name of the person who submitted the application is required.");

            // The inputs are filled by position: the first takes the property address and the
            // second the submitter's name.
            _home.InvokeAsync(() => Modal(modal).QuerySelectorAll("input")[0].Change("40 Cedar Ave")).Wait();
            _home.InvokeAsync(() => Modal(modal).QuerySelectorAll("input")[1].Change("Lee Park")).Wait();
            Click("#" + modal, "button", "Submit Request");

            Shows("notificationModal", "Your request for access to the water supply license application has been submitted successfully.");
            Assert.True(ModalShown(modal, false));
            Assert.True(ModalShown("notificationModal"));
            // Exactly one access request must reach the store, carrying both entered values.
            var request = Assert.Single(Store.AccessRequests);
            Assert.Equal(("40 Cedar Ave", "Lee Park"), (request.PropertyAddressLine1, request.NameOfPersonWhoSubmitted));
        }

        [Fact]
        public void J9_views_the_summary_of_an_application()
        {
            View();

            Assert.True(ModalShown(Summary));
            // Each text comes from the application built by Complete, its Received status after
            // submission, or its two files.
            foreach (var text in new[] { "Received", "Colorado", "3/4\"", "Single family residence", "site-plan.pdf", "fixture-schedule.xlsx", "I have read and agree." })
                Assert.Contains(text, Modal(Summary).TextContent);
            // Two images are expected because Complete sets both signatures.
            Assert.Equal(2, Modal(Summary).QuerySelectorAll("img[alt=Signature]").Length);
        }

        [Fact]
        public void A_file_summary_or_card_handed_another_file_shows_that_file_s_size()
        {
            // Sorting by size puts the 18-byte site plan first and the 20480-byte schedule second,
            // which is 20480 / 1024 = 20.0 KB.
            var files = Store.GetApplication(_id).WaterSupplyLicenseApplicationFiles.OrderBy(f => f.FileSizeInBytes).ToList();

            var summary = Render<UploadedFileSummary>(p => p.Add(c => c.ApplicationFile, files[0]));
            Assert.Contains("18 bytes", summary.Markup);
            // Rendering again with a different file checks that the size text follows the new
            // parameter instead of keeping the first value.
            summary.Render(p => p.Add(c => c.ApplicationFile, files[1]));
            Assert.Contains("20.0 KB", summary.Markup);

            var card = Render<UploadedFile>(p => p.Add(c => c.ApplicationFile, files[1]));
            card.Render(p => p.Add(c => c.ApplicationFile, files[0]));
            Assert.Contains("18 bytes", card.Markup);
        }

        [Fact]
        public void J10_reads_the_messages_of_an_application_and_of_one_file()
        {
            Open("Messages");
            Shows("waterSupplyLicenseApplicationMessagesModal", "Please add the meter location to the site plan.");
            Assert.Contains("Pat Rivera", Modal("waterSupplyLicenseApplicationMessagesModal").TextContent);

            View();
            // The beside argument narrows the match to the Messages link inside the dl that
            // mentions fixture-schedule.xlsx, because each file row has its own Messages link.
            Click("#" + Summary, "a", "Messages", beside: "fixture-schedule.xlsx");

            Shows("waterSupplyLicenseApplicationFileMessagesModal", "The fixture count matches the plan.");
            Assert.Contains("\"fixture-schedule.xlsx\" | Messages", Modal("waterSupplyLicenseApplicationFileMessagesModal").TextContent);
            Assert.True(ModalShown("waterSupplyLicenseApplicationFileMessagesModal"));

            // The row is still in the rendered list after the delete, so opening Messages again
            // queries an application the store no longer holds and shows the empty state.
            Store.DeleteApplication(_id);
            Open("Messages");
            Shows("waterSupplyLicenseApplicationMessagesModal", "No messages found");
        }

        [Fact]
        public void J11_shows_the_status_history()
        {
            // Both statuses appear: Not Submitted from Draft and Received from submitting.
            Open("Status History");

            Shows("waterSupplyLicenseApplicationStatusHistoryModal", "Received");
            Assert.Contains("Not Submitted", Modal("waterSupplyLicenseApplicationStatusHistoryModal").TextContent);
            Assert.True(ModalShown("waterSupplyLicenseApplicationStatusHistoryModal"));

            Store.DeleteApplication(_id);
            Open("Status History");
            Shows("waterSupplyLicenseApplicationStatusHistoryModal", "No statuses found");
        }

        [Fact]
        public void J12_downloads_the_record_summary()
        {
            Open("Download Record Summary");

            // Single requires that exactly one download call was made, and its first argument is
            // the file name.
            _home.WaitForAssertion(() => Assert.Equal("BELMEZA Water Supply License Application.pdf",
                Assert.Single(JSInterop.Invocations["window.downloadFileFromStream"]).Arguments[0]));
        }

        [Fact]
        public void J13_copies_an_application_into_the_wizard()
        {
            const string modal = "waterSupplyLicenseApplicationCopyConfirmationModal";
            Open("Copy");
            Shows(modal, "12 Birch Rd");
            Assert.True(ModalShown(modal));

            Click("#" + modal, "button", "Copy");

            _home.WaitForAssertion(() => Assert.True(ModalShown("waterSupplyLicenseApplicationWizardModal")));
            Assert.True(ModalShown(modal, false));
            // The wizard's inputs are prefilled from the copied application, as shown by the
            // project name set in Complete.
            _home.WaitForAssertion(() => Assert.Contains("Birch Road house",
                Modal("waterSupplyLicenseApplicationWizardModal").QuerySelectorAll("input").Select(i => i.GetAttribute("value"))));
        }

        [Fact]
        public void J14_deletes_an_application()
        {
            const string modal = "waterSupplyLicenseApplicationDeletionConfirmationModal";
            Store.SaveApplication(Applications.Draft("9 Pine Ct"), submit: false);
            Open();
            // The added draft makes the list two rows long. The modal text then confirms that the
            // second row is 12 Birch Rd.
            Click("tbody tr:nth-child(2)", "a.navi-link", "Delete");
            Shows(modal, "Are you sure you want to delete this water supply license application?");
            Assert.Contains("12 Birch Rd", Modal(modal).TextContent);

            Click("#" + modal, "button", "Delete");

            Shows("notificationModal", "The water supply license application has been deleted successfully.");
            Assert.Null(Store.GetApplication(_id));
            // The search addon has no text, so matching on an empty string selects it, and
            // clicking it reloads the list.
            Click(".card-body", "span.input-group-text", "");
            _home.WaitForAssertion(() => Assert.Equal("9 Pine Ct", Assert.Single(_home.FindAll("tbody tr td:nth-child(2)")).TextContent));
        }

        [Fact]
        public async Task J15_downloads_one_of_its_files()
        {
            View();
            Click("#" + Summary, "a", "site-plan.pdf");

            Shows(Download, "Use the link below to download your file.");
            Assert.True(ModalShown(Download));
            var link = Modal(Download).QuerySelector("a[download]");
            Assert.Equal("site-plan.pdf", link.TextContent);
            // Fetching the link's href through the API client must return exactly the bytes that
            // were uploaded.
            Assert.Equal(SitePlan, await ApiClient().GetByteArrayAsync(link.GetAttribute("href")));
        }

        [Fact]
        public void A_file_the_server_does_not_hold_is_reported_not_found()
        {
            View();
            // This file exists only as a record inside Complete and has no content in the store,
            // so the server reports it as not found and no download link is rendered.
            Click("#" + Summary, "a", "fixture-schedule.xlsx");

            Shows(Download, "Sorry, this file was not found on the server.");
            Assert.Null(Modal(Download).QuerySelector("a[download]"));
        }
    }
}
