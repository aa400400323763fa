using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;

/// <summary>
///     The wizard component.
/// </summary>
public class WizardComponent : ComponentBase {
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
    ///     The handle wizard step click.
    /// </value>
    [Parameter]
    public EventCallback<ApplicationWizardStep> HandleWizardStepClick { get; set; }

    /// <summary>
    ///     Gets or sets the application.
    /// </summary>
    /// <value>
    ///     The application.
    /// </value>
    [Parameter]
    public WaterSupplyLicenseApplication Application { get; set; }

    /// <summary>
    ///     Gets or sets the pending uploads.
    /// </summary>
    /// <value>
    ///     The pending uploads.
    /// </value>
    [Parameter]
    public PendingUploads PendingUploads { get; set; }

    /// <summary>
    ///     Gets or sets the edit context.
    /// </summary>
    /// <value>
    ///     The edit context.
    /// </value>
    [Parameter]
    public EditContext EditContext { get; set; }

    /// <summary>
    ///     Gets or sets the on previous click callback.
    /// </summary>
    /// <value>
    ///     The on previous click.
    /// </value>
    [Parameter]
    public EventCallback HandlePreviousClick { get; set; }

    /// <summary>
    ///     Gets or sets the on next click callback.
    /// </summary>
    /// <value>
    ///     The on next click.
    /// </value>
    [Parameter]
    public EventCallback HandleNextClick { get; set; }

    /// <summary>
    ///     Gets or sets the on submit callback.
    /// </summary>
    /// <value>
    ///     The on submit.
    /// </value>
    [Parameter]
    public EventCallback HandleSubmit { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether this instance is submitting.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance is submitting; otherwise, <c>false</c>.
    /// </value>
    [Parameter]
    public bool IsSubmitting { get; set; }

    /// <summary>
    ///     Gets or sets the handle open download application file modal callback.
    /// </summary>
    /// <value>
    ///     The handle open download application file modal.
    /// </value>
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

    /// <summary>
    ///     Gets or sets the handle open application file messages modal callback.
    /// </summary>
    /// <value>
    ///     The handle open application file messages modal.
    /// </value>
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

    /// <summary>
    ///     Gets or sets the handle open notification modal callback.
    /// </summary>
    /// <value>
    ///     The handle open notification modal.
    /// </value>
    [Parameter]
    public EventCallback<NotificationModalCallbackArgs> HandleOpenNotificationModal { get; set; }

    /// <summary>
    ///     Gets the current wizard state.
    /// </summary>
    /// <value>
    ///     The current state of the wizard.
    /// </value>
    private string WizardState => CurrentApplicationWizardStep switch {
        ApplicationWizardStep.General => "first",
        ApplicationWizardStep.Review => "last",
        _ => "between"
    };

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        // Outer wizard frame: the step bar on top, the form body below, both driven by the same
        // current step.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "wizard wizard-1");
        __builder.AddAttribute(2, "id", "kt_wizard");
        // The wizard state tells the styling whether the step is the first, the last or one in
        // between; for example, General gives "first" and Review gives "last".
        __builder.AddAttribute(3, "data-wizard-state", WizardState);
        // Lets users jump straight to a step from the bar; the click goes to
        // HandleWizardStepClick, which decides whether the jump is allowed.
        __builder.AddAttribute(4, "data-wizard-clickable", "true");
        __builder.OpenComponent<WizardNav>(5);
        __builder.AddComponentParameter(6, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        // Step-bar clicks carry the chosen step back to the owner, which is expected to change
        // CurrentApplicationWizardStep and re-render.
        __builder.AddComponentParameter(7, "HandleApplicationWizardStepClick", EventCallback.Factory.Create<ApplicationWizardStep>(this, HandleWizardStepClick));
        __builder.CloseComponent();
        __builder.AddMarkupContent(8, "\r\n    ");
        // The body receives every form-related parameter unchanged; this component only passes
        // them along.
        __builder.OpenComponent<WizardBody>(9);
        __builder.AddComponentParameter(10, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
        __builder.AddComponentParameter(11, "Application", Application);
        __builder.AddComponentParameter(12, "PendingUploads", PendingUploads);
        __builder.AddComponentParameter(13, "EditContext", EditContext);
        // Each callback is rewrapped with this component as the receiver, so it re-renders after
        // the handler runs.
        __builder.AddComponentParameter(14, "HandlePreviousClick", EventCallback.Factory.Create(this, HandlePreviousClick));
        __builder.AddComponentParameter(15, "HandleNextClick", EventCallback.Factory.Create(this, HandleNextClick));
        __builder.AddComponentParameter(16, "HandleSubmit", EventCallback.Factory.Create(this, HandleSubmit));
        __builder.AddComponentParameter(17, "IsSubmitting", IsSubmitting);
        __builder.AddComponentParameter(18, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
        __builder.AddComponentParameter(19, "HandleOpenApplicationFileMessagesModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
        __builder.AddComponentParameter(20, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}
