/*
 * Shows a fixed help modal explaining the project id field of a water supply license application.
 * The body has explanatory text and an external link, followed by the standard footer. There is no
 * state or loading logic here, and Open is not overridden, so opening the modal uses whatever the
 * base class provides.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL.Components.Home._Base;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public class ApplicationProjectIdFieldExplanationModal : WaterSupplyLicenseApplicationModalBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Modal>(0);
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationProjectIdFieldExplanationModal");
        // This raised z-index puts the help modal above the default Bootstrap modal layer, so it
        // can sit on top of another open modal.
        __builder.AddComponentParameter(2, "Style", "z-index:1060;");
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "div");
            __builder2.AddAttribute(5, "class", ModalDialogClasses);
            __builder2.AddAttribute(6, "role", "document");
            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", ModalContentClasses);
            __builder2.OpenComponent<ModalHeader>(9);
            __builder2.AddComponentParameter(10, "Title", "Application | Project id");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(11, "\r\n            ");
            __builder2.OpenComponent<ModalBody>(12);
            __builder2.AddAttribute(13, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // The help text is fixed markup, so it renders the same whatever application id
                // the modal is opened with.
                __builder3.AddMarkupContent(14, "\r\n                Project id is a 5-digit number assigned when construction project plans are submitted to Northfield Utilities for review and approval.  Not all applications require a Project id. Visit our \r\n                ");
                // target="_blank" opens the page in a new tab, so the modal and the underlying
                // page stay as they are.
                __builder3.AddMarkupContent(15, "<a href=\"https://www.northfield-utilities.example/contractors/construction-information/plan-reviews\" target=\"_blank\" class=\"text-body text-decoration-underline\">website</a> for more information.\r\n            ");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\r\n            ");
            __builder2.OpenComponent<StandardModalFooter>(17);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    } 
}
