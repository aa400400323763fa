/*
 * Renders the home list over applications saved directly to the store and checks search, sort,
 * page size, paging and the status filter. Seed saves drafts without submitting them, Addresses
 * reads the second column of each row, and Search runs the search box and its button on the
 * dispatcher. J3 mixes drafts with submitted applications so that filtering by status leaves a
 * known subset.
 */
using BELMEZA.SP.Web.RCL.Components.Home;
using Bunit;
using Xunit;

namespace BELMEZA.SP.Tests.Home
{
    public class ApplicationListTests : PortalContext
    {
        /// <summary>
        /// Each address is saved with submit false, so every seeded row keeps the draft's Not
        /// Submitted status.
        /// </summary>
        private void Seed(params string[] addresses)
        {
            foreach (var address in addresses)
            {
                Store.SaveApplication(Applications.Draft(address), submit: false);
            }
        }

        private static List<string> Addresses(IRenderedComponent<HomeComponent> home) =>
            home.FindAll("tr.datatable-row td:nth-child(2) span").Select(s => s.TextContent).ToList();

        private static void Search(IRenderedComponent<HomeComponent> home, string term)
        {
            // Each step is dispatched and waited on separately, so a render may fall between
            // setting the term and clicking the button.
            home.InvokeAsync(() => home.Find("input[type=search]").Change(term)).Wait();
            home.InvokeAsync(() => home.Find("span.input-group-text").Click()).Wait();
        }

        [Fact]
        public void J7_lists_my_applications_with_search_sort_and_paging()
        {
            Seed("3 Oak St", "1 Elm St", "2 Oak St", "4 Ash St", "5 Fir St", "6 Yew St");
            var home = Render<HomeComponent>();

            // Six drafts at five per page give two pages, and the second page holds the one
            // remaining row.
            home.WaitForAssertion(() => Assert.Equal(5, Addresses(home).Count));
            Assert.Contains("Showing page 1 of 2", home.Markup);

            home.Find("a[title=Next]").Click();
            home.WaitForAssertion(() => Assert.Single(Addresses(home)));

            // On the one-row second page, the first Address click shows 6 Yew St and the second
            // shows 1 Elm St, so the two clicks sort in opposite directions.
            home.FindAll("th").First(th => th.TextContent.Contains("Address")).Click();
            home.WaitForAssertion(() => Assert.Equal(new[] { "6 Yew St" }, Addresses(home)));
            home.FindAll("th").First(th => th.TextContent.Contains("Address")).Click();
            home.WaitForAssertion(() => Assert.Equal(new[] { "1 Elm St" }, Addresses(home)));

            home.Find("input[type=search]").Change("oak");
            home.Find("span.input-group-text").Click();
            // The rows are ordered before comparing because only membership is asserted here, and
            // "oak" matches "Oak" regardless of case.
            home.WaitForAssertion(() => Assert.Equal(new[] { "2 Oak St", "3 Oak St" }, Addresses(home).OrderBy(a => a)));

            // An empty term removes the filter and brings back five rows on the first page.
            Search(home, "");
            home.WaitForAssertion(() => Assert.Equal(5, Addresses(home).Count));
            home.InvokeAsync(() => home.Find("select[aria-label='Page size']").Change("10")).Wait();
            home.WaitForAssertion(() => Assert.Equal(6, Addresses(home).Count));
            Assert.Contains("Showing page 1 of 1 (6 records)", home.Markup);

            Search(home, "Maple");
            home.WaitForAssertion(() => Assert.Contains("No applications found", home.Markup));
            Assert.Empty(Addresses(home));
        }

        [Fact]
        public async Task J3_status_filter_keeps_only_that_status_and_counts_it()
        {
            Seed("3 Ash St", "4 Fir St", "5 Yew St", "6 Elm St", "7 Oak St");
            // Two submitted applications plus five drafts give seven records over two pages.
            Store.SaveApplication(Applications.Draft("1 Birch Rd"), submit: true);
            Store.SaveApplication(Applications.Draft("2 Birch Rd"), submit: true);
            var home = Render<HomeComponent>();
            home.WaitForAssertion(() => Assert.Contains("Showing page 1 of 2 (7 records)", home.Markup));
            // Filtering by Received keeps only the two submitted applications, and the record
            // count in the pager follows the filter.
            await home.InvokeAsync(() => home.Find("select[aria-label=Status]").Change("Received"));
            home.WaitForAssertion(() => Assert.Equal(new[] { "1 Birch Rd", "2 Birch Rd" }, Addresses(home).OrderBy(a => a)));
            Assert.Contains("Showing page 1 of 1 (2 records)", home.Markup);

            // An empty status value clears the filter and restores all seven records.
            await home.InvokeAsync(() => home.Find("select[aria-label=Status]").Change(""));
            home.WaitForAssertion(() => Assert.Contains("Showing page 1 of 2 (7 records)", home.Markup));
            Assert.Equal(5, Addresses(home).Count);
        }
    }
}
