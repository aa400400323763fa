/*
 * Renders the wizard's step navigation as a row of six WizardStepTitle components in a fixed
 * order: General, Property, Water Use, Files, Acknowledgments and Review. Each title is bound to
 * one step value and also receives the current step, so the title can compare the two. All six
 * titles share the click callback that WizardComponent passes in from its HandleWizardStepClick,
 * so the parent decides what a click on a step does. The component keeps no state of its own.
 */
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;

/// <summary>
///     The wizard navigator.
/// </summary>
public class WizardNav : ComponentBase {
    /// <summary>
    ///     Gets or sets the current application wizard step.
    /// </summary>
    /// <value>
    ///     The current application wizard step.
    /// </value>
    [Parameter]
    public ApplicationWizardStep CurrentApplicationWizardStep { get; set; }

    /// <summary>
    ///     Gets or sets the handle wizard step click.
    /// </summary>
    /// <value>
    ///     The handle application wizard step click.
    /// </value>
    [Parameter]
    public EventCallback<ApplicationWizardStep> HandleApplicationWizardStepClick { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        // The sequence numbers passed to each builder call are fixed literals that Blazor uses to
        // match frames between renders, so an added or reordered title needs its own unique,
        // increasing numbers.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "wizard-nav border-bottom");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "wizard-steps mt-n7 p-8 p-lg-10");
        __builder.OpenComponent<WizardStepTitle>(4);
        // General is the first step: WizardButtons hides Previous here, and WizardComponent sets
        // the wizard state to "first".
        __builder.AddComponentParameter(5, "ThisApplicationWizardStep", ApplicationWizardStep.General);
        __builder.AddComponentParameter(6, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        // Every title gets this same callback. The step that was clicked can only be told apart by
        // the ApplicationWizardStep value the callback receives.
        __builder.AddComponentParameter(7, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(8, "Icon", "flaticon2-list-1");
        __builder.AddComponentParameter(9, "Title", "General");
        __builder.CloseComponent();
        __builder.AddMarkupContent(10, "\r\n\r\n        ");
        __builder.OpenComponent<WizardStepTitle>(11);
        // Property, WaterUse, Files and Acknowledgments are the middle steps, for which
        // WizardComponent reports the wizard state "between".
        __builder.AddComponentParameter(12, "ThisApplicationWizardStep", ApplicationWizardStep.Property);
        __builder.AddComponentParameter(13, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(14, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(15, "Icon", "flaticon2-architecture-and-city");
        __builder.AddComponentParameter(16, "Title", "Property");
        __builder.CloseComponent();
        __builder.AddMarkupContent(17, "\r\n\r\n        ");
        __builder.OpenComponent<WizardStepTitle>(18);
        __builder.AddComponentParameter(19, "ThisApplicationWizardStep", ApplicationWizardStep.WaterUse);
        __builder.AddComponentParameter(20, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(21, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(22, "Icon", "flaticon2-drop");
        __builder.AddComponentParameter(23, "Title", "Water Use");
        __builder.CloseComponent();
        __builder.AddMarkupContent(24, "\r\n\r\n        ");
        __builder.OpenComponent<WizardStepTitle>(25);
        __builder.AddComponentParameter(26, "ThisApplicationWizardStep", ApplicationWizardStep.Files);
        __builder.AddComponentParameter(27, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(28, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(29, "Icon", "flaticon2-clip-symbol");
        __builder.AddComponentParameter(30, "Title", "Files");
        __builder.CloseComponent();
        __builder.AddMarkupContent(31, "\r\n\r\n        ");
        __builder.OpenComponent<WizardStepTitle>(32);
        __builder.AddComponentParameter(33, "ThisApplicationWizardStep", ApplicationWizardStep.Acknowledgments);
        __builder.AddComponentParameter(34, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(35, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(36, "Icon", "flaticon2-pen");
        __builder.AddComponentParameter(37, "Title", "Acknowledgments");
        __builder.CloseComponent();
        __builder.AddMarkupContent(38, "\r\n\r\n        ");
        __builder.OpenComponent<WizardStepTitle>(39);
        // Review is the last step: WizardButtons shows Submit in place of Next here, and
        // WizardComponent sets the wizard state to "last".
        __builder.AddComponentParameter(40, "ThisApplicationWizardStep", ApplicationWizardStep.Review);
        __builder.AddComponentParameter(41, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(42, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleApplicationWizardStepClick));
        __builder.AddComponentParameter(43, "Icon", "flaticon2-check-mark");
        __builder.AddComponentParameter(44, "Title", "Review");
        // Only the Review title sets IsShowArrow to false; the other five titles do not pass this
        // parameter.
        __builder.AddComponentParameter(45, "IsShowArrow", false);
        __builder.CloseComponent();
        // Closes the wizard-steps div and then the outer wizard-nav div, in the reverse of the
        // order they were opened.
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
