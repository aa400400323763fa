/*
 * Renders fixed markup that lists the conditions of a water supply license application. It shows a
 * heading and a list of general conditions, then a heading and a list of what the owner or
 * authorized agent affirms and agrees to. It takes no parameters and holds no state, so every
 * render produces the same text, and it can be placed in any page or step that must show these
 * terms.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.Notices
{
    public class WaterSupplyLicenseApplicationConditionsText : ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Each block is added as raw markup, so the HTML inside the string goes into the page
            // as written; any wording edit must keep the tags balanced.
            __builder.AddMarkupContent(0, "<div class=\"fs-4 fw-semibold mb-3\">\r\n    This License application is made under and subject to the following conditions:\r\n</div>\r\n\r\n");
            // General conditions: payment and a service line diagram at application, the governing
            // rules, what the license covers, no guarantee of supply, tap sizing, and suspension
            // or revocation for past-due charges or rule violations.
            __builder.AddMarkupContent(1, "<ul class=\"fs-4 fw-semibold mb-6\"><li><span class=\"text-gray-700\">\r\n            Service line diagram and full payment are required at the time of application.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            This License application is subject to the Charter of the City and County of Lakeside, Operating Rules, and Engineering Standards as they may be changed from time to time.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            When approved by Lakeside Utility, this document constitutes a License to receive water service at the above property address within its legally described boundaries from the system owned, operated or served by\r\n            Lakeside Utility. Any variation in the above described water usage could result in additional fees, fines, and/or interruption of water service.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            Water service is limited to water available under the conditions which exist from time to time. Lakeside Utility DOES NOT GUARANTEE to maintain conditions such that the property can receive uninterrupted supply of\r\n            water. Lakeside Utility accepts no responsibility for the size, connection, pressure, location, or method of operation of any distribution mains or service lines not owned and operated by Lakeside Utility.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            The tap must be reasonably sized in relation to the size and use of the Licensed Premise in the judgment of Lakeside Utility\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            Charges due accrue against the property. Water service may be suspended whenever any charge is past due. Service may also be suspended, and this License may be deactivated or revoked for violations of\r\n            Lakeside Utility’s Operating Rules.\r\n        </span></li></ul>\r\n\r\n");
            // Sequence numbers 0 to 3 identify each block when renders are compared, so they
            // should stay fixed if blocks are reworded.
            __builder.AddMarkupContent(2, "<div class=\"fs-4 fw-semibold mb-3\">\r\n    The OWNER/AUTHORIZED AGENT\r\n</div>\r\n\r\n");
            // Owner or agent duties: affirm ownership or authority, agree to pay the charges, and
            // accept that using water needs an activated license and an inspected meter.
            __builder.AddMarkupContent(3, "<ul class=\"fs-4 fw-semibold mb-6\"><li><span class=\"text-gray-700\">\r\n            Affirms they are the owner of the property described herein or is the authorized agent of the owner.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            Agrees to pay such rates, fees and charges, as established by Lakeside Utility from time to time.\r\n        </span></li>\r\n\r\n    <li><span class=\"text-gray-700\">\r\n            Understands the License must be activated as required in the Operating Rules and Engineering Standards in order to receive water. Submission of application does\r\n            not authorize use of water from the tap. Meter must be set and inspected prior to water use through this tap.\r\n        </span></li></ul>");
        }
    }
}
