/*
 * Shows a fixed full-screen 500 page with the status code, a short message, a hint to refresh and
 * a link to "/". The base class asks JavaScript spShared.pushState to put "/" in the history on
 * first render, and skips its /error redirect on failure for this type.
 */
using BELMEZA.SP.Shared.RCL.PageComponents._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Shared.RCL.PageComponents.Error
{
    public class ErrorComponent : HttpStatusCodePageComponentBase
    {

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {

            // One static markup block with no parameters, so every render emits the same HTML;
            // each text element has tabindex 0 so keyboard users can reach it.
            __builder.AddMarkupContent(0, "<div class=\"d-flex flex-column flex-root\" style=\"height:100vh;\"><div class=\"d-flex flex-row-fluid flex-column bgi-size-cover bgi-position-center bgi-no-repeat p-10 p-sm-30\" style=\"background-image: url(./_content/BELMEZA.SP.Shared.RCL/images/bg-http-status-code.jpg);\"><h1 class=\"font-weight-boldest text-dark-75 mt-15\" style=\"font-size: 10rem\" tabindex=\"0\">500</h1>\r\n        <p class=\"display-4 font-weight-boldest text-dark-75 mb-12\" tabindex=\"0\">Internal server error.</p>\r\n        <p class=\"font-size-h4 line-height-md\" tabindex=\"0\">Try to refresh this page or feel free to contact us if the problem persists.</p>\r\n        <p class=\"font-size-h3 font-weight-boldest\"><a href=\"/\" class=\"text-body text-decoration-underline\" tabindex=\"0\">Go home</a></p></div></div>");

        }
    }
}
