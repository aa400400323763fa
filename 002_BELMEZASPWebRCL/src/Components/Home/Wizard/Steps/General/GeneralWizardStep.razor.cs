/*
 * Lays out the general step of the wizard as two titled sections, requestor and project, with a
 * separator between them. Each InputSection gets its title as a parameter and an input component
 * as child content, so the field markup comes from RequestorInput and ProjectInput rather than
 * from this class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General
{
    public class GeneralWizardStep : BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base.WizardStepBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The sequence numbers 0 to 10 stay the same on every render so the renderer's diff
            // can match frames between renders; reusing or shuffling them would make it patch the
            // wrong frames.
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.InputSection>(0);
            __builder.AddComponentParameter(1, "Title", "Requestor");
            // The child content is a delegate that InputSection runs during its own render, and
            // RequestorInput is given no parameters here.
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General.Input.RequestorInput>(3);
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(4, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.Separator>(5);
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.InputSection>(7);
            __builder.AddComponentParameter(8, "Title", "Project (if applicable)");
            __builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General.Input.ProjectInput>(10);
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
