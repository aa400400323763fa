/*
 * Builds the FAQ page: a subheader, then a container holding an accordion of four FAQEntry
 * components. Each entry receives a header id, a collapse id, the question text, and a
 * RenderFragment that supplies its answer as ChildContent. The fragments are lambdas that FAQEntry
 * invokes when it renders, so their markup lands inside that entry's card body. After the first
 * render the inherited SetActiveMenuItem marks the FAQ menu item, and a failure there is logged
 * and followed by a full reload of /error.
 */
using System;
using System.Threading.Tasks;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.FAQ
{
    public class FAQComponent : PageComponentBase
    {
        /// <summary>
        /// Each sequence number is unique across the outer builder and the answer fragments, and
        /// they ascend in source order. A new entry should take numbers above 37, or the numbers
        /// should be reassigned consistently.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Subheader>(0);
            builder.AddComponentParameter(1, "Title", "Frequently Asked Questions");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n\r\n");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container");

            // The id "faq" must stay as it is: FAQEntry gives each panel data-parent "#faq", which
            // groups the panels so the collapse script keeps one open at a time.
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "accordion accordion-solid accordion-panel accordion-svg-toggle mb-10");
            builder.AddAttribute(9, "id", "faq");

            // Declared before the entry that uses it. The lambda receives the builder of the
            // FAQEntry that renders it, so nothing is emitted at this point.
            RenderFragment licenseOrPermitAnswer = answer =>
            {
                // Raw markup is inserted without encoding, so the links and text inside must be
                // valid HTML as written.
                answer.AddMarkupContent(15, "<p>\r\n                    When you need to establish a new water service then a <a href=\"/\"><span class=\"text-body text-decoration-underline\">water supply license</span></a> is right for you.  It covers the cost of constructing a physical\r\n                    connection (called a tap) from a property to its water main.\r\n                </p>\r\n                ");
                answer.AddMarkupContent(16, "<p><a href=\"/stubinpermitapplications\"><span class=\"text-body text-decoration-underline\">Stub-in permits</span></a> do not provide access to water.  Instead, a stub-in permit allows for the installation of a portion of a service\r\n                    line prior to setting a meter.  For new developments, a stub-in permit would allow the installation of services prior to the pavement or streets or placements of sidewalks.  A stub-in includes a tap, a valve \r\n                    at the property line, a meter pit and yoke, and a service line from the tap to the meter pit.\r\n                </p>");
            };

            // The ids follow the pattern faqHeadingN and faqN. They must be unique on the page
            // because FAQEntry uses CollapseElementId both as the panel id and as the toggle's
            // target selector.
            builder.OpenComponent<FAQEntry>(10);
            builder.AddComponentParameter(11, "CardHeaderElementId", "faqHeading1");
            builder.AddComponentParameter(12, "CollapseElementId", "faq1");
            builder.AddComponentParameter(13, "Question", "Which is right for me, a water supply license or a stub-in permit?");
            // ChildContent is set through AddAttribute with the fragment value, which assigns the
            // same component parameter that AddComponentParameter would.
            builder.AddAttribute(14, "ChildContent", licenseOrPermitAnswer);
            builder.CloseComponent();
            // Adds only whitespace between entries, kept from the markup.
            builder.AddMarkupContent(17, "\r\n\r\n            ");

            RenderFragment multipleTapsAnswer = answer =>
            {
                answer.AddMarkupContent(23, "<div>\r\n                    If your development requires multiple taps, please submit separate\r\n                    <a href=\"/\"><span class=\"text-body text-decoration-underline\">water supply license applications</span></a> for each one.\r\n                </div>");
            };

            builder.OpenComponent<FAQEntry>(18);
            builder.AddComponentParameter(19, "CardHeaderElementId", "faqHeading2");
            builder.AddComponentParameter(20, "CollapseElementId", "faq2");
            builder.AddComponentParameter(21, "Question", "I need to apply for multiple taps.  How many water supply license applications do I need to submit?");
            builder.AddAttribute(22, "ChildContent", multipleTapsAnswer);
            builder.CloseComponent();
            builder.AddMarkupContent(24, "\r\n\r\n            ");

            RenderFragment chargesAnswer = answer =>
            {
                // A single static block lists the charge factors; every item except the last is
                // focusable through tabindex 0.
                answer.AddMarkupContent(30, "<div>\r\n                    Charges are calculated based on several factors.  These include:\r\n                    <ul><li class=\"mb-2\" tabindex=\"0\">\r\n                            Type of water use.\r\n                        </li>\r\n                        <li class=\"mb-2\" tabindex=\"0\">\r\n                            Whether or not you are building inside Northfield.\r\n                        </li>\r\n                        <li class=\"mb-2\" tabindex=\"0\">\r\n                            Tap size and related water service flow range.\r\n                        </li>\r\n                        <li class=\"mb-2\" tabindex=\"0\">\r\n                            Whether or not the property falls within the boundaries of a participation agreement area.  These carry additional charges to fund the cost of infrastructure needed to serve the area.\r\n                        </li>\r\n                        <li class=\"mb-2\" tabindex=\"0\">\r\n                            In addition to labor and inspection fees, system development charges include work related to the system construction standards outlined by American Water Works Association (AWWA), International Plumbing Code (IPC), and the Uniform Plumbing Code (UPC).\r\n                        </li>\r\n                        <li>\r\n                            Tax jurisdiction.\r\n                        </li></ul></div>");
            };

            builder.OpenComponent<FAQEntry>(25);
            builder.AddComponentParameter(26, "CardHeaderElementId", "faqHeading3");
            builder.AddComponentParameter(27, "CollapseElementId", "faq3");
            builder.AddComponentParameter(28, "Question", "How are my application charges calculated?");
            builder.AddAttribute(29, "ChildContent", chargesAnswer);
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n\r\n            ");

            RenderFragment billAnswer = answer =>
            {
                answer.AddMarkupContent(37, "<div>\r\n                    Bills expire after 30 days.\r\n                </div>");
            };

            builder.OpenComponent<FAQEntry>(32);
            builder.AddComponentParameter(33, "CardHeaderElementId", "faqHeading4");
            builder.AddComponentParameter(34, "CollapseElementId", "faq4");
            builder.AddComponentParameter(35, "Question", "How long do I have to pay my bill?");
            builder.AddAttribute(36, "ChildContent", billAnswer);
            builder.CloseComponent();

            // Closes the accordion, the container and the flex wrapper, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected async override Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render sets the menu item, so later renders don't repeat the call.
            if (firstRender)
            {
                try
                {
                    // Awaited inside the try, so an exception from the call reaches the catch
                    // instead of escaping the lifecycle method.
                    await SetActiveMenuItem("faqMenuItem");
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception, exception.Message);

                    Navigation.NavigateTo("/error", forceLoad: true);
                }
            }
        }
    }
}
