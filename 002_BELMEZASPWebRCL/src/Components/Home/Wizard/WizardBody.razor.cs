using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;

/// <summary>
///     The wizard body.<inheritdoc cref="ComponentBase" />
/// </summary>
public class WizardBody : ComponentBase {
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
    ///     Gets or sets the current application wizard step.
    /// </summary>
    /// <value>
    ///     The current application wizard step.
    /// </value>
    [Parameter]
    public ApplicationWizardStep CurrentApplicationWizardStep { get; set; }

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

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        // Renders the validating form: the current step's fields and the buttons share one
        // EditForm, so a submit button anywhere inside it triggers OnSubmit.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "row justify-content-center my-10 px-8 my-lg-11 px-lg-10");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "col-xl-12 col-xxl-10");
        // Passing EditContext instead of Model means the caller owns validation state; the same
        // context must be reused across renders or field messages are lost.
        __builder.OpenComponent<EditForm>(4);
        __builder.AddComponentParameter(5, "class", "form fv-plugins-bootstrap fv-plugins-framework");
        __builder.AddComponentParameter(6, "EditContext", EditContext);
        // OnSubmit fires on every form submit whether or not validation passes, so HandleSubmit
        // has to validate the context itself before acting.
        __builder.AddComponentParameter(7, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, HandleSubmit));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => (RenderTreeBuilder __builder2) => {
            // Adds data-annotation rules to the shared EditContext; removing it leaves validation
            // with nothing to check.
            __builder2.OpenComponent<DataAnnotationsValidator>(9);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(10, "\r\n\r\n            ");
            // Application and PendingUploads flow to the step content as cascading values, so step
            // components nested at any depth receive them without explicit parameters.
            __builder2.OpenComponent<CascadingValue<WaterSupplyLicenseApplication>>(11);
            __builder2.AddComponentParameter(12, "Value", Application);
            __builder2.AddComponentParameter(13, "ChildContent", (RenderFragment)(__builder3 => {
                // Nested inside the application cascade so step content sees both values; cascades
                // are matched by type, so another cascade of the same type lower down would shadow
                // these.
                __builder3.OpenComponent<CascadingValue<PendingUploads>>(14);
                __builder3.AddComponentParameter(15, "Value", PendingUploads);
                __builder3.AddComponentParameter(16, "ChildContent", (RenderFragment)(__builder4 => {
                    // The step content gets only the current step and the modal callbacks; form
                    // data reaches it through the cascades above.
                    __builder4.OpenComponent<WizardStepsComponent>(17);
                    __builder4.AddComponentParameter(18, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
                    __builder4.AddComponentParameter(19, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                    __builder4.AddComponentParameter(20, "HandleOpenApplicationFileMessagesModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
                    __builder4.AddComponentParameter(21, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(22, "\r\n\r\n            ");
            // Placed inside the EditForm so the Review step's submit-type button posts this form.
            __builder2.OpenComponent<WizardButtons>(23);
            __builder2.AddComponentParameter(24, "CurrentApplicationWizardStep", CurrentApplicationWizardStep);
            // The callbacks are rewrapped with this component as the receiver, so after each
            // handler the framework re-renders this body as well.
            __builder2.AddComponentParameter(25, "HandlePreviousClick", EventCallback.Factory.Create(this, HandlePreviousClick));
            __builder2.AddComponentParameter(26, "HandleNextClick", EventCallback.Factory.Create(this, HandleNextClick));
            __builder2.AddComponentParameter(27, "HandleSubmit", EventCallback.Factory.Create(this, HandleSubmit));
            __builder2.AddComponentParameter(28, "IsSubmitting", IsSubmitting);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
