/*
 * Renders one fixed agreement paragraph in which the owner/developer accepts that approval of the
 * application promises nothing about how the submitted water system will work. The paragraph has
 * no parameters and no state.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Shared.Notices
{
    public class AgreementText : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Added as raw markup, so the text goes out as HTML and is not escaped.
            __builder.AddMarkupContent(0, "<div class=\"fs-4 fw-semibold mb-3\">\r\n    The Owner/Developer understands and acknowledges that by reviewing and approving this application that Westbrook Utility makes no representation that the water system and its various components as submitted by the Owner/Developer will perform any certain function or that it is fit for a particular purpose.  Further, the Owner/Developer acknowledges and affirms that it has not and will not look to Westbrook Utility for any such assurances or relief regarding the functioning or failure of Owner/Developer's water system and its various components.\r\n</div>");
        }
    }
}
