/*
 * Renders one clickable entry in the wizard's step bar: an icon, a title and an optional arrow.
 * Its data-wizard-state attribute is computed by comparing this step with the current one. A click
 * raises the parent's callback with this step's value and leaves the choice to switch steps to the
 * parent.
 */
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Shared.SVGs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;
public class WizardStepTitle : ComponentBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "wizard-step");
        __builder.AddAttribute(2, "data-wizard-type", "step");
        __builder.AddAttribute(3, "data-wizard-state", GetWizardStepState());
        // The lambda reads ThisApplicationWizardStep at click time. If the parent set no callback,
        // invoking it does nothing.
        __builder.AddAttribute(4, "onclick", () => HandleApplicationWizardStepClick.InvokeAsync(ThisApplicationWizardStep));
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "wizard-label");
        __builder.OpenElement(7, "i");
        // Icon is appended to the base class name; a null Icon yields just "wizard-icon ".
        __builder.AddAttribute(8, "class", "wizard-icon " + Icon);
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n        ");
        __builder.OpenElement(10, "h3");
        __builder.AddAttribute(11, "class", "wizard-title font-weight-bolder");
        __builder.AddContent(12, Title);
        __builder.CloseElement();
        __builder.CloseElement();
        if (IsShowArrow) {
            __builder.OpenComponent<WizardNavArrowSVG>(13);
            __builder.CloseComponent();
        }
        __builder.CloseElement();
    }

    #endregion
    #region Private

    /// <summary>
    /// Relies on the enum's numeric order following the wizard order. An equal step gives
    /// "current", a step declared after the current one gives "pending", and any earlier step gives
    /// "done".
    /// </summary>
    private string GetWizardStepState() {
        if (ThisApplicationWizardStep == CurrentApplicationWizardStep)
            return "current";
        if (ThisApplicationWizardStep > CurrentApplicationWizardStep)
            return "pending";
        return "done";
    }

    #endregion
    #region Parameters

    [Parameter]
    public ApplicationWizardStep ThisApplicationWizardStep { get; set; }

    [Parameter]
    public ApplicationWizardStep CurrentApplicationWizardStep { get; set; }

    [Parameter]
    public EventCallback<ApplicationWizardStep> HandleApplicationWizardStepClick { get; set; }

    /// <summary>
    /// found from <see href="https://fontawesome.com/">Font Awesome</see>
    /// </summary>
    [Parameter]
    public string Icon { get; set; } = null!;

    [Parameter]
    public string Title { get; set; } = null!;

    /// <summary>
    /// Defaults to true, so the arrow is drawn unless the parent sets this to false.
    /// </summary>
    [Parameter]
    public bool IsShowArrow { get; set; } = true;

    #endregion
}
