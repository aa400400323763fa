/*
 * Drives the stub-in permit application list through seeded data and the hosted API, and checks
 * the results in both the rendered page and the Store. Seed writes records directly into the
 * Store, Search and Click act on the page, and WaitForAssertion waits for the data to come back.
 * One test covers paging, page size, sorting and search, one the new-application form's validation
 * and upload, and one viewing, downloading and deleting. Modal visibility is judged from recorded
 * script calls, since no real browser runs.
 */
using System.Text;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Xunit;

namespace BELMEZA.SP.Tests.StubIn
{
    public class StubInPermitApplicationTests : PortalContext
    {
        /// <summary>
        /// The content starts with a PDF header, so it passes the .pdf file check, and tests
        /// compare stored or downloaded bytes against it byte for byte.
        /// </summary>
        private static readonly byte[] SignedPermit = Encoding.ASCII.GetBytes("%PDF-1.4 signed stub-in permit application");

        /// <summary>
        /// Stores the file content under a new id and then adds a complete record with that id and
        /// the given owner, so each row has a file to view and download.
        /// </summary>
        private Guid Seed(string owner, string fileName = "permit.pdf")
        {
            var id = Guid.NewGuid();
            Store.SetPendingStubInFile(id, SignedPermit);
            Store.AddStubIn(new StubInPermitApplication
            {
                Id = id, Filename = fileName, FileExtension = ".pdf", OwnerOrAgentName = owner, OwnerOrAgentPhoneNumber = "555-555-0101",
                OwnerOrAgentAddressStreetAddress = "1 Main St", OwnerOrAgentAddressCity = "Northfield", OwnerOrAgentAddressStateCode = "CO", OwnerOrAgentAddressZipCode = "80000",
            });
            return id;
        }

        /// <summary>
        /// Reads the owner column, the third cell of each data row, in displayed order.
        /// </summary>
        private static List<string> Owners(IRenderedComponent<StubInPermitApplicationsComponent> page) =>
            page.FindAll("tr.datatable-row td:nth-child(3) span").Select(s => s.TextContent).ToList();

        /// <summary>
        /// Changing the box only sets the term; the search runs when the adjacent add-on is
        /// clicked, so an empty term re-runs the list unfiltered.
        /// </summary>
        private static Task Search(IRenderedComponent<StubInPermitApplicationsComponent> page, string term)
        {
            page.Find("input[type=search]").Change(term);
            return page.Find("span.input-group-text").ClickAsync(new());
        }

        /// <summary>
        /// Clicks the element with that text and waits for its handler.
        /// </summary>
        private static Task Click(IRenderedComponent<StubInPermitApplicationsComponent> page, string selector, string text) =>
            page.FindAll(selector).First(e => e.TextContent.Trim() == text).ClickAsync(new());

        [Fact]
        public async Task J26_lists_my_stub_in_applications_with_search_sort_page_size_and_paging()
        {
            foreach (var owner in new[] { "Cy", "Al", "Bo", "Di", "Ed", "Fay" }) Seed(owner);
            var page = Render<StubInPermitApplicationsComponent>();

            // With the default page size of five, the first page shows the first five owners in
            // the order they were seeded and leaves Fay for page 2.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Cy", "Al", "Bo", "Di", "Ed" }, Owners(page)));
            Assert.Contains("Showing page 1 of 2", page.Markup);
            await page.Find("a[title=Next]").ClickAsync(new());
            page.WaitForAssertion(() => Assert.Equal(new[] { "Fay" }, Owners(page)));

            // A larger page size shows all six owners on one page.
            page.Find("select[aria-label='Page size']").Change("10");
            page.WaitForAssertion(() => Assert.Equal(6, Owners(page).Count));
            // The first click on the header sorts ascending, the second descending.
            await Click(page, "th", "Owner/Agent");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Al", "Bo", "Cy", "Di", "Ed", "Fay" }, Owners(page)));
            await Click(page, "th", "Owner/Agent");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Fay", "Ed", "Di", "Cy", "Bo", "Al" }, Owners(page)));

            // Only Fay and Cy contain "y", and they keep the descending order from the last sort.
            await Search(page, "y");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Fay", "Cy" }, Owners(page)));
            await Search(page, "nobody");
            page.WaitForAssertion(() => Assert.Contains("No applications found", page.Markup));
        }

        [Fact]
        public async Task J27_submits_a_new_stub_in_application_with_its_pdf_after_the_form_flags_bad_input()
        {
            var page = Render<StubInPermitApplicationsComponent>();
            // With no seeded records the list shows its empty message before the form is opened.
            page.WaitForAssertion(() => Assert.Contains("No applications found", page.Markup));
            await Click(page, "button", "New Application");
            Assert.True(ModalShown("stubInPermitApplicationModal"));
            var form = () => page.Find("#stubInPermitApplicationModal");

            // Submitting an empty form shows the required-field messages and does not close the
            // modal.
            await Click(page, "#stubInPermitApplicationModal button", "Submit");
            Assert.Contains("Name is required.", form().TextContent);
            Assert.Contains("State is required.", form().TextContent);

            string[] values = { "Al Owner", "555-555-0101", "1 Main St", "Northfield", "80000" };
            // The five text inputs are filled in page order: name, phone, street, city and zip.
            for (int i = 0; i < values.Length; i++) form().QuerySelectorAll("input[type=text]")[i].Change(values[i]);
            form().QuerySelector("select").Change("CO");
            await Click(page, "#stubInPermitApplicationModal button", "Submit");
            Assert.Contains("Application file is required.", form().TextContent);

            var file = page.FindComponent<InputFile>();
            file.UploadFiles(InputFileContent.CreateFromText("not a pdf", "notes.txt"));
            await Click(page, "#stubInPermitApplicationModal button", "Submit");
            // A .txt file is rejected, and the Store stays empty, so the page makes no API call
            // that stores anything.
            Assert.Contains("The file type is not allowed.  Allowable file types are: .pdf.", form().TextContent);
            Assert.Empty(Store.GetStubInsPage(new() { PageSize = 5, PageIndex = 1 }).StubInPermitApplications);

            file.UploadFiles(InputFileContent.CreateFromBinary(SignedPermit, "signed permit.pdf"));
            await Click(page, "#stubInPermitApplicationModal button", "Submit");

            page.WaitForAssertion(() => Assert.True(ModalShown("recordSubmittedSuccessfullyModal")));
            var stored = Assert.Single(Store.GetStubInsPage(new() { PageSize = 5, PageIndex = 1 }).StubInPermitApplications);
            // The stored state is the name looked up from the chosen code CO, and the filename
            // keeps its space.
            Assert.Equal(("Al Owner", "Colorado", "signed permit.pdf"), (stored.OwnerOrAgentName, stored.OwnerOrAgentAddressState.Value, stored.FilenameAndExtension));
            // The file reached the Store unchanged, byte for byte.
            Assert.Equal(SignedPermit, Store.GetFile(stored.FilenameAndExtension));
            // Re-running the search with an empty term reloads the list, which now shows the new
            // record.
            await Search(page, "");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Al Owner" }, Owners(page)));
        }

        [Fact]
        public async Task J28_views_downloads_and_deletes_a_stub_in_application()
        {
            var id = Seed("Al Owner", "signed permit.pdf");
            var page = Render<StubInPermitApplicationsComponent>();
            page.WaitForAssertion(() => Assert.Single(Owners(page)));

            // The summary modal fills asynchronously, so the test waits for the owner's name to
            // appear in it.
            await page.Find("a[title=View]").ClickAsync(new());
            page.WaitForAssertion(() => Assert.Contains("Al Owner", page.Find("#stubInPermitApplicationSummaryModal").TextContent));
            Assert.Contains("Not Yet Due", page.Find("#stubInPermitApplicationSummaryModal").TextContent);
            await Click(page, "#stubInPermitApplicationSummaryModal a", "signed permit.pdf");
            Assert.True(ModalShown("downloadApplicationFileModal"));
            using var api = ApiClient();
            // The download link's href is fetched from the hosted API and must return the seeded
            // bytes exactly.
            Assert.Equal(SignedPermit, await api.GetByteArrayAsync(page.Find("#downloadApplicationFileModal a[download]").GetAttribute("href")));

            await Click(page, "a.navi-link", "Download Record Summary");
            page.WaitForAssertion(() => Assert.Single(JSInterop.Invocations["window.downloadFileFromStream"]));
            var download = JSInterop.Invocations["window.downloadFileFromStream"][0];
            Assert.Equal("BELMEZA Stub-in Permit Application.pdf", download.Arguments[0]);
            // The summary is generated on the fly and handed to the script as a stream reference
            // around a memory stream; its bytes must begin with a PDF header.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(((MemoryStream)((DotNetStreamReference)download.Arguments[1]).Stream).ToArray()));

            await Click(page, "a.navi-link", "Delete");
            Assert.True(ModalShown("stubInPermitApplicationDeletionConfirmationModal"));
            Assert.Contains("Not Yet Due", page.Find("#stubInPermitApplicationDeletionConfirmationModal").TextContent);
            await Click(page, "#stubInPermitApplicationDeletionConfirmationModal button", "Delete");
            page.WaitForAssertion(() => Assert.True(ModalShown("notificationModal")));
            // After confirmation the record is gone from the Store itself, not just hidden from
            // the list.
            Assert.Null(Store.GetStubIn(id));
            await Search(page, "");
            page.WaitForAssertion(() => Assert.Contains("No applications found", page.Markup));
        }
    }
}
