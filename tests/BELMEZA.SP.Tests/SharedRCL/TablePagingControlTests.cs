/*
 * Renders the table pager with a page index and page count and records the page numbers it
 * requests through its change callback. Parameters are never re-rendered after a click, so every
 * click is judged against the first page index. The three tests cover a page in the middle, the
 * last page and the first page. They check which numbered links appear, which one is active and
 * which navigation links are disabled.
 */
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures;
using Bunit;
using Xunit;

namespace BELMEZA.SP.Tests.SharedRCL
{
    public class TablePagingControlTests : BunitContext
    {
        /// <summary>
        /// Derives the previous and next flags from the index, so for page 1 of 3 Previous is off
        /// and Next is on, and returns the pager together with the list of requested pages.
        /// </summary>
        private (IRenderedComponent<TablePagingControl> Pager, List<int> Requested) Render(int pageIndex, int totalPages)
        {
            var requested = new List<int>();
            var pager = Render<TablePagingControl>(p => p
                .Add(c => c.PageIndex, pageIndex)
                .Add(c => c.TotalPages, totalPages)
                .Add(c => c.HasPreviousPage, pageIndex > 1)
                .Add(c => c.HasNextPage, pageIndex < totalPages)
                .Add(c => c.OnPageChange, page => requested.Add(page)));
            return (pager, requested);
        }

        [Fact]
        public void Shows_the_pages_around_the_current_one_and_asks_for_the_one_clicked()
        {
            var (pager, requested) = Render(pageIndex: 4, totalPages: 8);

            var numbers = pager.FindAll("a.datatable-pager-link-number").Select(a => a.TextContent).ToList();
            // Around page 4 of 8 the pager shows pages 1 through 6 and then the last page, 8,
            // without 7.
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "8" }, numbers);
            Assert.Equal("4", pager.Find("a.datatable-pager-link-active").TextContent);

            pager.FindAll("a.datatable-pager-link-number").Single(a => a.TextContent == "6").Click();
            // The index is still 4 because the callback only records the page, so Previous asks
            // for 3, not 5.
            pager.Find("a[title=Previous]").Click();
            pager.Find("a[title=First]").Click();
            pager.Find("a[title=Last]").Click();

            // The requests come back in click order: the clicked 6, Previous giving 3, First
            // giving 1 and Last giving 8.
            Assert.Equal(new[] { 6, 3, 1, 8 }, requested);
        }

        [Fact]
        public void On_the_last_page_it_is_the_active_one_and_page_1_can_be_clicked()
        {
            var (pager, requested) = Render(pageIndex: 8, totalPages: 8);

            // On page 8 of 8 the pager shows the first page and then the three pages ending at the
            // last.
            Assert.Equal(new[] { "1", "6", "7", "8" }, pager.FindAll("a.datatable-pager-link-number").Select(a => a.TextContent));
            Assert.Equal("8", pager.Find("a.datatable-pager-link-active").TextContent);
            pager.FindAll("a.datatable-pager-link-number").Single(a => a.TextContent == "1").Click();
            Assert.Equal(new[] { 1 }, requested);
        }

        [Fact]
        public void On_the_first_page_first_and_previous_cannot_be_clicked()
        {
            var (pager, requested) = Render(pageIndex: 1, totalPages: 3);

            // On page 1 the First and Previous links carry the disabled class; the test asserts
            // the class and does not click them.
            Assert.Contains("datatable-pager-link-disabled", pager.Find("a[title=First]").ClassName);
            Assert.Contains("datatable-pager-link-disabled", pager.Find("a[title=Previous]").ClassName);
            pager.Find("a[title=Next]").Click();
            Assert.Equal(new[] { 2 }, requested);
        }
    }
}
