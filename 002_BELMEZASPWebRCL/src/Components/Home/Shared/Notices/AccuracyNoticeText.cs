/*
 * Renders fixed notice text with three headed sections: accurate information, then copied
 * applications, then quotes. The middle section appears only when the parent marks the application
 * as a copy. No other input changes the output.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Shared.Notices
{
    public class AccuracyNoticeText : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<div class=\"fs-4 fw-semibold mb-3\">\r\n    Accurate Information\r\n</div>\r\n\r\n");
            __builder.AddMarkupContent(1, "<ul class=\"fs-4 fw-semibold mb-6\"><li><span class=\"text-gray-700\">\r\n            To ensure your application is processed in a timely manner, please verify the information provided is complete and accurate.  If your submittal is incomplete or contains inaccurate information,\r\n            you will be notified and required to submit a complete application.  We cannot accept incomplete applications.  All complete application submittals will be processed in the order that they were received.\r\n        </span></li></ul>");
            // The copied-application notice sits between the accuracy and quotes sections. It
            // appears only when the parent sets the flag, because the flag defaults to false.
            if (IsApplicationCopied)
            {
                // Numbers 2 and 3 belong to this block even when it is skipped, so the quotes
                // section keeps numbers 4 and 5 either way and diffing stays stable when the flag
                // changes.
                __builder.AddMarkupContent(2, "<div class=\"fs-4 fw-semibold mb-3\">\r\n        Copied Applications\r\n    </div>");
                __builder.AddMarkupContent(3, "<ul class=\"fs-4 fw-semibold mb-6\"><li><span class=\"text-gray-700\">\r\n                This application is a copy of another.  Please review it carefully to make sure it contains accurate information applicable to this application.\r\n            </span></li></ul>");
            }
            __builder.AddMarkupContent(4, "<div class=\"fs-4 fw-semibold mb-3\">\r\n    Quotes\r\n</div>\r\n\r\n");
            __builder.AddMarkupContent(5, "<ul class=\"fs-4 fw-semibold mb-6\"><li><span class=\"text-gray-700\">\r\n            For quotes, if any of the provided information changes or is found to be inaccurate, this quote is void.\r\n        </span></li></ul>");
        }

        /// <summary>
        /// Supplied by the parent; it is read only by the check above.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter] public bool IsApplicationCopied { get; set; }
    }
}
