/*
 * Shows a fixed full-screen 404 page with the status code, a not-found message, a hint about a
 * mistyped or removed URL and a link to "/". It inherits the first-render history push to "/" from
 * the base class; if that JavaScript call fails, the error is logged and the browser is sent to
 * /error with a full reload.
 */
using BELMEZA.SP.Shared.RCL.PageComponents._Base;

namespace BELMEZA.SP.Shared.RCL.PageComponents._404
{
    public class _404Component : HttpStatusCodePageComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Static markup only: no parameters or state feed in, so the page looks the same
            // whatever URL led here.
            __builder.AddMarkupContent(0, "<div class=\"d-flex flex-column flex-root\" style=\"height:100vh;\"><div class=\"error error-3 d-flex flex-row-fluid flex-column bgi-size-cover bgi-position-center bgi-no-repeat p-10 p-sm-30\" style=\"background-image: url(./_content/BELMEZA.SP.Shared.RCL/images/bg-http-status-code.jpg);\"><div class=\"px-10 px-md-30 py-10 py-md-0 d-flex flex-column justify-content-md-center\"><h1 class=\"font-weight-boldest text-dark-75 mt-15\" tabindex=\"0\" style=\"font-size: 10rem\">404</h1>\r\n\t\t\t<p class=\"display-4 font-weight-boldest text-dark-75 mb-12\" tabindex=\"0\">Not Found</p>\r\n\t\t\t<p class=\"font-size-h1 font-weight-boldest text-dark-75\" tabindex=\"0\">We can\'t seem to find the page you\'re looking for.</p>\r\n\t\t\t<p class=\"font-size-h4 line-height-md\" tabindex=\"0\">There may be a misspelling in the URL entered,or the page you are looking for may no longer exist.</p>\r\n\t\t\t<p class=\"font-size-h3 font-weight-boldest\"><a href=\"/\" class=\"text-body text-decoration-underline\" tabindex=\"0\">Go home</a></p></div></div></div>");

        }
    }
}
