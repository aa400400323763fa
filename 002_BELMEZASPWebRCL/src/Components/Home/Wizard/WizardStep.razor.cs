/*
 * Wraps whatever child content it is given in a div marked through data-wizard attributes as the
 * current step's content. It holds no state of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;
public class WizardStep : ComponentBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "data-wizard-type", "step-content");
        __builder.AddAttribute(2, "data-wizard-state", "current");
        __builder.AddContent(3, ChildContent);
        __builder.CloseElement();
    }

    #endregion
    #region Parameters

    [Parameter]
    public RenderFragment ChildContent { get; set; } = null!;

    #endregion
}
