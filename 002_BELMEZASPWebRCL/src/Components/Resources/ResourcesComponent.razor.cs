/*
 * Builds the Resources page: a subheader, then a container with one Resource component whose
 * ChildContent renders two ResourceSection components, each given its own content fragment. The
 * fragments are defined innermost first because each lambda captures the fragments it renders.
 * None of them emits anything until the component holding it renders its ChildContent. After the
 * first render the inherited SetActiveMenuItem marks the resources menu item, and a failure is
 * logged and followed by a full page load of /error.
 */
using System;
using System.Threading.Tasks;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Resources
{
    public class ResourcesComponent : PageComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Subheader>(0);
            builder.AddComponentParameter(1, "Title", "Resources");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n\r\n");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container");

            // Becomes the ChildContent of the first ResourceSection. Its sequence numbers 13 and
            // 14 fall between those of the section that hosts it, so every number in the method
            // stays unique.
            RenderFragment programSection = section =>
            {
                section.AddMarkupContent(13, "<p>\r\n                    Northfield Utility has initiated an Efficiency Credit Pilot program to encourage new development projects to install the most efficient fixtures, irrigation products and landscape designs by providing a\r\n                    monetary credit to the System Development Charge [SDC] tap fee.  Qualifying customers are Non-residential <span class=\"text-danger font-size-h4\">*</span>(commercial) and irrigation customers developing\r\n                    new sites or redeveloping sites where the taps must be resized, or additional taps must be purchased.  Customers can be Inside City, Read and Bill, Total Service or Master Meter (with approval from the\r\n                    Master Meter District but the efficiency credit will only apply to Northfield Utility’s SDC costs).\r\n                </p>\r\n                ");
                // The asterisk here is the footnote for the one that marks non-residential
                // customers in the paragraph above.
                section.AddMarkupContent(14, "<p><span class=\"text-danger font-size-h4\">*</span><em>It does not apply if the development is to be individually sold units such as a condominium or town home.</em></p>");
            };

            RenderFragment instructionsSection = section =>
            {
                section.AddMarkupContent(19, "<p>\r\n                    Please contact Conservation at <a href=\"mailto:conservationsdc@northfieldutility.example\"><span class=\"text-body text-decoration-underline\">conservationsdc@northfieldutility.example</span></a> if you need additional information\r\n                    or have any questions regarding the Efficiency Credit process.\r\n                </p>");
            };

            // Runs inside Resource using that component's builder, opening the two sections in
            // order with whitespace between them.
            RenderFragment resourceSections = sections =>
            {
                sections.OpenComponent<ResourceSection>(10);
                sections.AddComponentParameter(11, "Title", "The Program");
                sections.AddAttribute(12, "ChildContent", programSection);
                sections.CloseComponent();
                sections.AddMarkupContent(15, "\r\n\r\n            ");

                sections.OpenComponent<ResourceSection>(16);
                sections.AddComponentParameter(17, "Title", "Instructions");
                sections.AddAttribute(18, "ChildContent", instructionsSection);
                sections.CloseComponent();
            };

            // Resource receives a plain Title and the nested fragment; everything below the
            // container is rendered through that fragment rather than by this component directly.
            builder.OpenComponent<Resource>(7);
            builder.AddComponentParameter(8, "Title", "Efficiency Credit Pilot Program");
            builder.AddAttribute(9, "ChildContent", resourceSections);
            builder.CloseComponent();

            // Closes the container and then the flex wrapper.
            builder.CloseElement();
            builder.CloseElement();
        }

        protected async override Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render sets the menu item; the call is awaited inside the try so its
            // exceptions reach the catch.
            if (firstRender)
            {
                try
                {
                    await SetActiveMenuItem("resourcesMenuItem");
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
