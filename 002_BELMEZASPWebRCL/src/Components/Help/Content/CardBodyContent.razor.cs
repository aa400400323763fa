/*
 * Emits fixed contact instructions as static markup: an intro line, then a list with an email link
 * and a phone link, with no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Help.Content;

public class CardBodyContent : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "You may contact us by:\r\n");
        // The markup string is inserted without encoding, so any edit must keep it valid HTML.
        builder.AddMarkupContent(1, "<div class=\"mt-2\"><ul><li class=\"mb-2\" tabindex=\"0\">\r\n            Emailing <a href=\"mailto:watersales@northfieldutility.example\"><span class=\"text-body text-decoration-underline\">watersales@northfieldutility.example</span></a></li>\r\n        <li class=\"mb-2\" tabindex=\"0\">\r\n            Or calling <a href=\"tel:555-555-0100\"><span class=\"text-body text-decoration-underline\">555-555-0100</span></a>, option #3.\r\n        </li></ul></div>");
    }
}
