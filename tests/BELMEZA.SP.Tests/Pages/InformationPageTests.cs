/*
 * Renders the portal's information, error and not-found pages and checks both their markup and the
 * script calls they make on render. The pages that belong to a menu entry are expected to ask the
 * script helper to highlight that entry. The error and not-found pages are expected to push the
 * root path onto the browser history. When that history call throws, the error page stays where it
 * is and the not-found page navigates to the error route.
 */
using BELMEZA.SP.Shared.RCL.PageComponents._404;
using BELMEZA.SP.Shared.RCL.PageComponents.Error;
using BELMEZA.SP.Web.RCL.Components.FAQ;
using BELMEZA.SP.Web.RCL.Components.Help;
using BELMEZA.SP.Web.RCL.Components.Resources;
using BELMEZA.SP.Web.RCL.Components.ResponseTimes;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Xunit;

namespace BELMEZA.SP.Tests.Pages
{
    public class InformationPageTests : PortalContext
    {
        /// <summary>
        /// True when any recorded call to the highlight function passed this id as its first
        /// argument; calls are recorded because the context runs script interop in loose mode.
        /// </summary>
        private bool MenuItemSetActive(string id) =>
            JSInterop.Invocations["sp.setMenuItemToActive"].Any(i => (string)i.Arguments[0] == id);

        [Fact]
        public void Response_times_lists_the_work_types_from_the_api()
        {
            var page = Render<ResponseTimesComponent>();

            // The first matching cell is the table's own header row, which sits inside tbody, so
            // the expected list is that heading followed by each response time's work type in the
            // order the loaded application state holds them.
            page.WaitForAssertion(() => Assert.Equal(
                new[] { "Work Type" }.Concat(ApplicationState.ResponseTimes.Select(r => r.WorkType)),
                page.FindAll("tbody tr td.p-7:first-child").Select(td => td.TextContent.Trim())));
            Assert.True(MenuItemSetActive("responseTimesMenuItem"));
        }

        [Fact]
        public void Faq_help_and_resources_show_their_content_and_mark_their_menu_item()
        {
            var faq = Render<FAQComponent>();
            Assert.Equal(4, faq.FindAll("#faq [data-parent='#faq']").Count);
            Assert.True(MenuItemSetActive("faqMenuItem"));

            Assert.Contains("You may contact us by", Render<HelpComponent>().Markup);
            Assert.True(MenuItemSetActive("helpMenuItem"));

            Assert.Contains("Efficiency Credit Pilot Program", Render<ResourcesComponent>().Markup);
            Assert.True(MenuItemSetActive("resourcesMenuItem"));
        }

        [Fact]
        public void Error_and_not_found_pages_send_the_back_button_home()
        {
            Assert.Contains("Go home", Render<ErrorComponent>().Markup);
            Assert.Contains("Not Found", Render<_404Component>().Markup);
            // Each of the two pages pushes "/" once, so a count of 2 shows neither page skipped or
            // repeated the call.
            Assert.Equal(2, JSInterop.Invocations["spShared.pushState"].Count(i => (string)i.Arguments[0] == "/"));
        }

        [Fact]
        public void A_failing_history_push_sends_the_not_found_page_but_not_the_error_page_to_the_error_page()
        {
            // Makes the history call throw for "/", so the pages' handling of a failed push is
            // what the assertions see.
            JSInterop.SetupVoid("spShared.pushState", "/").SetException(new JSException("spShared.pushState is not a function"));
            var navigation = Services.GetRequiredService<NavigationManager>();

            Render<ErrorComponent>();
            // The navigation manager still holds its starting address, so the error page did not
            // navigate after the failure.
            Assert.Equal("http://localhost/", navigation.Uri);
            Render<_404Component>();
            // The not-found page responds to the same failure by going to /error.
            Assert.Equal("http://localhost/error", navigation.Uri);
        }
    }
}
