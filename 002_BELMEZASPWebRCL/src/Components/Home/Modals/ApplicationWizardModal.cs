/*
 * Renders the wizard dialog for creating or editing a water supply license application, plus two
 * sibling dialogs placed outside it. While _isLoading is true the body shows a spinner. Otherwise
 * WizardComponent gets the current step, the application, the pending uploads and the EditContext,
 * and reports clicks back through callbacks that the code-behind handles. Save in the footer and
 * Submit in the wizard both go through the code-behind. It first uploads pending files via
 * ApplicationUploadFileModal, then validates with the EditContext and opens ValidationIssuesModal
 * on failure.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    using Microsoft.AspNetCore.Components;
    using BELMEZA.SP.Web.RCL.Components.Home._Base;
    using Microsoft.AspNetCore.Components.Forms;
    using System.Net.Http.Json;
    using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
    using BELMEZA.SP.Shared.Models.Entities.Database.SP;
    using BELMEZA.SP.Web.RCL.Components.Home.Enums;
    using BELMEZA.SP.Web.RCL.Shared.Modals;
    using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;

    public partial class ApplicationWizardModal : WaterSupplyLicenseApplicationModalBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
            __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationWizardModal");
            __builder.AddComponentParameter(2, "Style", "overflow-y:auto;");
            __builder.AddComponentParameter(3, "IsStatic", true);
            __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenElement(5, "div");
                __builder2.AddAttribute(6, "class", ModalDialogClasses);
                __builder2.AddAttribute(7, "role", "document");
                __builder2.OpenElement(8, "div");
                __builder2.AddAttribute(9, "class", ModalContentClasses);
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(10);
                __builder2.AddComponentParameter(11, "Title", "Water Supply License Application");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(12, "\r\n            ");
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(13);
                __builder2.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // ResetModal sets _isLoading to true and Open sets it back to false when it
                    // finishes, so the wizard is not rendered while Open is still loading the
                    // application.
                    if (_isLoading)
                    {
                        __builder3.OpenElement(15, "div");
                        __builder3.AddAttribute(16, "class", "mt-7");
                        __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(17);
                        __builder3.AddComponentParameter(18, "IsBeingDisplayedInModal", true);
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
                    }
                    else
                    {
                        __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.WizardComponent>(19);
                        // The step is only held here. WizardComponent shows the matching step and
                        // changes it by calling back through HandleWizardStepClick,
                        // HandlePreviousClick or HandleNextClick.
                        __builder3.AddComponentParameter(20, "CurrentApplicationWizardStep", _currentApplicationWizardStep);
                        __builder3.AddComponentParameter(21, "HandleWizardStepClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Web.RCL.Components.Home.Enums.ApplicationWizardStep>(this, HandleWizardStepClick));
                        __builder3.AddComponentParameter(22, "Application", _application);
                        // This holds the files chosen in the wizard but not yet sent. ResetModal
                        // and HandleUploadFilesComplete replace the instance, and each re-render
                        // passes the current one down.
                        __builder3.AddComponentParameter(23, "PendingUploads", _pendingUploads);
                        __builder3.AddComponentParameter(24, "EditContext", _editContext);
                        __builder3.AddComponentParameter(25, "HandlePreviousClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandlePreviousClick));
                        __builder3.AddComponentParameter(26, "HandleNextClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleNextClick));
                        __builder3.AddComponentParameter(27, "HandleSubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSubmit));
                        // HandleSubmit sets _isSubmitting around its POST, so the wizard can
                        // reflect a submit that is still running.
                        __builder3.AddComponentParameter(28, "IsSubmitting", _isSubmitting);
                        __builder3.AddComponentParameter(29, "HandleOpenDownloadApplicationFileModal", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                        __builder3.AddComponentParameter(30, "HandleOpenApplicationFileMessagesModal", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
                        // The notification callback passed down is the same one HandleSave uses to
                        // report a successful save.
                        __builder3.AddComponentParameter(31, "HandleOpenNotificationModal", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Client.Models.CallbackArgs.NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
                        __builder3.CloseComponent();
                    }
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(32, "\r\n            ");
                __builder2.OpenElement(33, "div");
                __builder2.AddAttribute(34, "class", "modal-footer");
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalCloseButton>(35);
                __builder2.CloseComponent();
                // Save is offered only after loading, because HandleSave needs a loaded
                // _application and EditContext.
                if (!_isLoading)
                {
                    __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(36);
                    // While _isSaving is true, the button shows "Saving..." in place of its text.
                    __builder2.AddComponentParameter(37, "IsOperationExecuting", _isSaving);
                    __builder2.AddComponentParameter(38, "OperationIsExecutingMessage", "Saving...");
                    __builder2.AddComponentParameter(39, "OperationEventCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSave));
                    __builder2.AddComponentParameter(40, "ButtonText", "Save");
                    __builder2.CloseComponent();
                }
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(41, "\r\n\r\n");
            // This is rendered as a sibling of the wizard's Modal, not inside it. HandleSave and
            // HandleSubmit call Open on the captured reference when validation fails.
            __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Shared.Modals.ValidationIssuesModal>(42);
            // The reference capture assigns _validationIssuesModal during rendering, which is why
            // the field starts as default!.
            __builder.AddComponentReferenceCapture(43, (__value) => {
                _validationIssuesModal = (ValidationIssuesModal)__value;
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(44, "\r\n\r\n");
            // Uploads the pending files when Save or Submit is clicked; also kept outside the
            // wizard modal.
            __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.ApplicationUploadFileModal>(45);
            // The upload dialog gets this component's HttpClient, the same client that Save and
            // Submit post through.
            __builder.AddComponentParameter(46, "HttpClient", HttpClient);
            // HandleUploadFilesComplete is the only place that sets _isUploadComplete, the value
            // UploadPendingFiles returns.
            __builder.AddComponentParameter(47, "HandleUploadFilesComplete", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleUploadFilesComplete));
            // UploadPendingFiles calls Open on this captured reference.
            __builder.AddComponentReferenceCapture(48, __value => _applicationUploadFileModal = (global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.ApplicationUploadFileModal)__value);
            __builder.CloseComponent();
        }
    }
}
