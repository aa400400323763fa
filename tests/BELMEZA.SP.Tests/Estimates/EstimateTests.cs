/*
 * Drives the estimates page component through bUnit against a seeded store and checks the list,
 * the request form, the summary, the PDF download and deletion. Seed writes estimates straight
 * into Store, and RenderPage waits for the first load to appear in the markup. Act, SortBy, Search
 * and Click each find their element and act on it inside one InvokeAsync call on the renderer's
 * dispatcher. The component loads data asynchronously and renders again afterwards, so each test
 * checks the outcome of an action with WaitForAssertion.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Stubs.WebApi;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates;
using Bunit;
using Microsoft.JSInterop;
using Xunit;

namespace BELMEZA.SP.Tests.Estimates
{
    public class EstimateTests : PortalContext
    {
        /// <summary>
        /// Adds one estimate with a fixed city and zip code and the disclaimer accepted, and
        /// returns the id the store gives it. Tap size and water use are looked up by their display
        /// value, so First throws if no lookup entry has that value.
        /// </summary>
        private Guid Seed(string address, string tapSize = "1\"", string waterUse = "Single family residence") => Store.AddEstimate(new WaterSupplyLicenseEstimate
        {
            PropertyAddressLine1 = address, PropertyAddressCity = "Northfield", PropertyAddressZipCode = "80000",
            TapSizeValueId = Lookups.TapSizes.First(t => t.Value == tapSize).Id,
            WaterUseTypeValueId = Lookups.WaterUseTypes.First(w => w.Value == waterUse).Id, IsDisclaimerReadAndAgreedUpon = true,
        });

        /// <summary>
        /// Waiting for known text before returning ensures the first asynchronous load has rendered
        /// before any test clicks or reads rows.
        /// </summary>
        private IRenderedComponent<WaterSupplyLicenseEstimatesComponent> RenderPage(string waitFor)
        {
            var page = Render<WaterSupplyLicenseEstimatesComponent>();
            page.WaitForAssertion(() => Assert.Contains(waitFor, page.Markup));
            return page;
        }

        /// <summary>
        /// Reads the span in the second cell of each data row in on-page order, so the sort
        /// assertions can compare exact sequences.
        /// </summary>
        private static List<string> Addresses(IRenderedComponent<WaterSupplyLicenseEstimatesComponent> page) =>
            page.FindAll("tr.datatable-row td:nth-child(2) span").Select(s => s.TextContent).ToList();

        // Finds and acts on the renderer's thread, so a render that a finished load still queues cannot come in between.
        private static Task Act(IRenderedComponent<WaterSupplyLicenseEstimatesComponent> page, Action action) => page.InvokeAsync(action);

        /// <summary>
        /// Clicks the first header whose text contains the column name; the test clicks the same
        /// header twice to get the opposite order.
        /// </summary>
        private static Task SortBy(IRenderedComponent<WaterSupplyLicenseEstimatesComponent> page, string column) =>
            Act(page, () => page.FindAll("th").First(th => th.TextContent.Contains(column)).Click());

        /// <summary>
        /// Sets the search box and then clicks the input-group addon that runs the search, both in
        /// one dispatcher call.
        /// </summary>
        private static Task Search(IRenderedComponent<WaterSupplyLicenseEstimatesComponent> page, string term) => Act(page, () =>
        {
            page.Find("input[type=search]").Change(term);
            page.Find("span.input-group-text").Click();
        });

        /// <summary>
        /// Matches the element's trimmed text exactly, and First throws if nothing on the page
        /// matches.
        /// </summary>
        private static Task Click(IRenderedComponent<WaterSupplyLicenseEstimatesComponent> page, string selector, string text) =>
            Act(page, () => page.FindAll(selector).First(a => a.TextContent.Trim() == text).Click());

        [Fact]
        public async Task J29_lists_my_estimates_with_search_sort_page_size_and_paging()
        {
            // Six estimates give five rows on page one and one row on page two. Estimates without
            // a size get the 1" default, and the distinct 3/4" and 12" sizes make the rows at the
            // ends of a tap-size sort predictable.
            Seed("3 Oak St", "2\""); Seed("1 Elm St", "3/4\""); Seed("2 Oak St", "1\""); Seed("4 Ash St"); Seed("5 Fir St"); Seed("6 Yew St", "12\"");
            var page = RenderPage("Showing page 1 of 2");
            page.WaitForAssertion(() => Assert.Equal(5, Addresses(page).Count));
            // No seeded estimate sets an Estimate amount, so each row shows the pending marker.
            Assert.Contains("[pending]", page.Markup);

            await Act(page, () => page.Find("a[title=Next]").Click());
            page.WaitForAssertion(() => Assert.Single(Addresses(page)));

            // The page stays on the last page, which holds one row. The first click puts 6 Yew St
            // (12") there and the second puts 1 Elm St (3/4") there, which shows the two clicks
            // give opposite orders.
            await SortBy(page, "Tap Size");
            page.WaitForAssertion(() => Assert.Equal(new[] { "6 Yew St" }, Addresses(page)));
            await SortBy(page, "Tap Size");
            page.WaitForAssertion(() => Assert.Equal(new[] { "1 Elm St" }, Addresses(page)));

            // With a page size of 10, all six records fit on one page, so the pager reads page 1
            // of 1.
            await Act(page, () => page.Find("select[aria-label='Page size']").Change("10"));
            page.WaitForAssertion(() => Assert.Equal(6, Addresses(page).Count));
            Assert.Contains("Showing page 1 of 1 (6 records)", page.Markup);

            // A lowercase "oak" matches "Oak", and the order is asserted exactly. That order
            // depends on the tap-size sort from the earlier clicks still applying: 3 Oak St (2")
            // comes before 2 Oak St (1").
            await Search(page, "oak");
            page.WaitForAssertion(() => Assert.Equal(new[] { "3 Oak St", "2 Oak St" }, Addresses(page)));

            // A term that matches nothing gives the empty-state text instead of rows.
            await Search(page, "nowhere");
            page.WaitForAssertion(() => Assert.Contains("No estimates found", page.Markup));
        }

        [Fact]
        public async Task J30_requesting_an_estimate_checks_the_input_then_stores_and_lists_it_as_pending()
        {
            await LoadApplicationState();
            // The store starts empty in this test, so the empty-state text shows that the first
            // load has finished.
            var page = RenderPage("No estimates found");
            await Click(page, "button", "Request Estimate");
            // Submitting the empty form shows the validation modal. The disclaimer error also
            // appears beside the checkbox, and the store query afterwards proves nothing was
            // saved.
            await Click(page, "button", "Submit");

            page.WaitForAssertion(() => Assert.Contains("Acknowledgement of disclaimer is required.", page.Find("#validationIssuesModal").TextContent));
            page.WaitForAssertion(() => Assert.True(ModalShown("validationIssuesModal")));
            Assert.Contains("Tapping fee estimates are non-binding", page.Find("#waterSupplyLicenseEstimateModal").TextContent);
            Assert.Contains("Acknowledgement of disclaimer is required.", page.Find("#waterSupplyLicenseEstimateModal input[type=checkbox]").Closest(".form-group").TextContent);
            Assert.Empty(Store.GetEstimatesPage(new() { PageSize = 5, PageIndex = 1 }).WaterSupplyLicenseEstimateDTOs);

            // Inputs are found by their bound name under the WaterSupplyLicenseCommonRecord
            // prefix, and Change raises the change event so the form model updates.
            void Set(string field, string value) => page.Find($"[name='WaterSupplyLicenseCommonRecord.{field}']").Change(value);
            // All fields are filled in one dispatcher call, so no render in between can replace
            // elements that were already found.
            await Act(page, () =>
            {
                Set("PropertyAddressLine1", "7 Pine St"); Set("PropertyAddressCity", "Northfield"); Set("PropertyAddressZipCode", "80000");
                Set("PropertyCountyValueId", Lookups.Counties[0].Id.ToString());
                // The metes-and-bounds flag is set to False, and the subdivision, block and lot
                // fields are filled to match.
                Set("LegalDescriptionIsDescribedInTheMetesAndBoundsSystem", "False");
                Set("LegalDescriptionSubdivision", "Pines"); Set("LegalDescriptionBlock", "2"); Set("LegalDescriptionLot", "9"); Set("LegalDescriptionLotSizeInSqFt", "6000");
                Set("TapSizeValueId", Lookups.TapSizes[0].Id.ToString()); Set("TapAreExistingTapsWithinPropertyBoundariesId", Lookups.NoYesUnsureAnswers[0].Id.ToString());
                Set("WaterUseTypeValueId", Lookups.WaterUseTypes.First(w => w.Value == "Single family residence").Id.ToString());
                // Ticking the disclaimer removes the only error seen on the first submit.
                page.Find("#waterSupplyLicenseEstimateModal input[type=checkbox]").Change(true);
            });
            await Click(page, "button", "Submit");

            page.WaitForAssertion(() => Assert.True(ModalShown("recordSubmittedSuccessfullyModal")));
            // The new estimate is stored with a null Estimate, which is what the list shows as
            // pending.
            var stored = Assert.Single(Store.GetEstimatesPage(new() { PageSize = 5, PageIndex = 1 }).WaterSupplyLicenseEstimateDTOs);
            Assert.Equal(("7 Pine St", null), (stored.PropertyAddressLine1, stored.Estimate));
            // Passing false asserts that the request form modal has closed.
            Assert.True(ModalShown("waterSupplyLicenseEstimateModal", false));
            // The list does not refresh by itself after the submit, so clicking the search addon
            // with no term reloads it and shows the new row.
            await Act(page, () => page.Find("span.input-group-text").Click());
            page.WaitForAssertion(() => Assert.Equal(new[] { "7 Pine St" }, Addresses(page)));
            Assert.Contains("[pending]", page.Find("tr.datatable-row td:nth-child(5)").TextContent);
        }

        [Fact]
        public async Task J31_views_the_summary_downloads_the_record_summary_and_deletes_the_estimate()
        {
            // The returned id is used after deletion to confirm the store no longer holds the
            // estimate.
            var id = Seed("8 Birch St");
            byte[] pdf = null;
            // The predicate copies the streamed content into pdf and accepts the call only when
            // the first argument is the expected file name. pdf stays null until a download call
            // reaches it.
            JSInterop.SetupVoid("window.downloadFileFromStream", i =>
            {
                using var copy = new MemoryStream();
                ((DotNetStreamReference)i.Arguments[1]).Stream.CopyTo(copy);
                pdf = copy.ToArray();
                return (string)i.Arguments[0] == "BELMEZA Water Supply License Estimate - 8 Birch St.pdf";
            }).SetVoidResult();
            var page = RenderPage("8 Birch St");

            // The single seeded row holds the only View link.
            await Act(page, () => page.Find("a[title=View]").Click());
            page.WaitForAssertion(() => Assert.True(ModalShown("waterSupplyLicenseEstimateSummaryModal")));
            page.WaitForAssertion(() => Assert.Contains("8 Birch St", page.Find("#waterSupplyLicenseEstimateSummaryModal").TextContent));
            Assert.Contains("Single family residence", page.Find("#waterSupplyLicenseEstimateSummaryModal").TextContent);

            await Click(page, "a.navi-link", "Download Record Summary");
            // The first four bytes must be the PDF header, which shows that real file content was
            // streamed.
            page.WaitForAssertion(() => Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4)));

            await Click(page, "a.navi-link", "Delete");
            page.WaitForAssertion(() => Assert.True(ModalShown("waterSupplyLicenseEstimateDeletionConfirmationModal")));
            page.WaitForAssertion(() => Assert.Contains("8 Birch St", page.Find("#waterSupplyLicenseEstimateDeletionConfirmationModal").TextContent));
            // This Delete is the button inside the confirmation modal, not the row menu link
            // clicked just before.
            await Click(page, "#waterSupplyLicenseEstimateDeletionConfirmationModal button", "Delete");

            page.WaitForAssertion(() => Assert.True(ModalShown("notificationModal")));
            Assert.Null(Store.GetEstimate(id));
            page.WaitForAssertion(() => Assert.Contains("has been deleted successfully", page.Markup));
            // Reloading the list confirms that the deleted estimate is gone from the page as well
            // as from the store.
            await Act(page, () => page.Find("span.input-group-text").Click());
            page.WaitForAssertion(() => Assert.Contains("No estimates found", page.Markup));
        }
    }
}
