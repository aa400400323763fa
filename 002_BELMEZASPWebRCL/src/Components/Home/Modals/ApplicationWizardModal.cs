#pragma warning disable 1591

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    #line default
    using Microsoft.AspNetCore.Components;
    using BELMEZA.SP.Web.RCL.Components.Home._Base;
    #nullable restore
    #line (1,2)-(13,1) "Components/Home/Modals/ApplicationWizardModal.razor"
using Microsoft.AspNetCore.Components.Forms;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Shared.Modals;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;

#line default
#line hidden
#nullable disable
    public partial class ApplicationWizardModal : WaterSupplyLicenseApplicationModalBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Renders the wizard dialog, its footer with close and save buttons, and a sibling
        /// validation issues dialog outside the wizard.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
            // The Id must match the string passed to spShared.showModal in Open and HandleSubmit,
            // both to show and to hide this dialog.
            __builder.AddComponentParameter(1, "Id", (object)(
#nullable restore
#line (16,27)-(16,70) "Components/Home/Modals/ApplicationWizardModal.razor"
                                 "waterSupplyLicenseApplicationWizardModal"

#line default
#line hidden
#nullable disable
            ));
            __builder.AddComponentParameter(2, "Style", (object)("overflow-y:auto;"));
            // IsStatic is passed as true to the Modal component.
            __builder.AddComponentParameter(3, "IsStatic", (object)(true));
            __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenElement(5, "div");
                __builder2.AddAttribute(6, "class", 
#nullable restore
#line 20 "Components/Home/Modals/ApplicationWizardModal.razor"
                 ModalDialogClasses

#line default
#line hidden
#nullable disable
                );
                __builder2.AddAttribute(7, "role", "document");
                __builder2.OpenElement(8, "div");
                __builder2.AddAttribute(9, "class", 
#nullable restore
#line 21 "Components/Home/Modals/ApplicationWizardModal.razor"
                     ModalContentClasses

#line default
#line hidden
#nullable disable
                );
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(10);
                __builder2.AddComponentParameter(11, "Title", "Water Supply License Application");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(12, "\r\n            ");
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(13);
                __builder2.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Here the branch keys on _isLoading, which ResetModal sets and Open clears in
                    // its finally block, even when loading failed.
                    if (
#nullable restore
#line (24,32)-(24,42) "Components/Home/Modals/ApplicationWizardModal.razor"
              _isLoading

#line default
#line hidden
#nullable disable
                    ) {
                        __builder3.OpenElement(15, "div");
                        __builder3.AddAttribute(16, "class", "mt-7");
                        __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(17);
                        __builder3.AddComponentParameter(18, "IsBeingDisplayedInModal", (object)(
#nullable restore
#line (28,60)-(28,74) "Components/Home/Modals/ApplicationWizardModal.razor"
                                                          true

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
                    }
                    else
                    {
                        __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.WizardComponent>(19);
                        // The wizard shows whichever step this field holds; the previous, next and
                        // step click handlers below are the only places that change it.
                        __builder3.AddComponentParameter(20, "CurrentApplicationWizardStep", (object)(
#nullable restore
#line (30,61)-(30,91) "Components/Home/Modals/ApplicationWizardModal.razor"
                                                       _currentApplicationWizardStep

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(21, "HandleWizardStepClick", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Web.RCL.Components.Home.Enums.ApplicationWizardStep>(this, 
#nullable restore
#line (31,47)-(31,90) "Components/Home/Modals/ApplicationWizardModal.razor"
                                            HandleWizardStepClick

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(22, "Application", (object)(
#nullable restore
#line (32,36)-(32,53) "Components/Home/Modals/ApplicationWizardModal.razor"
                     _application

#line default
#line hidden
#nullable disable
                        ));
                        // The pending uploads object is replaced on every reset, so uploads queued
                        // in one opening never carry into the next.
                        __builder3.AddComponentParameter(23, "PendingUploads", (object)(
#nullable restore
#line (33,41)-(33,55) "Components/Home/Modals/ApplicationWizardModal.razor"
                        _pendingUploads

#line default
#line hidden
#nullable disable
                        ));
                        // The wizard and HandleSave or HandleSubmit must share this EditContext,
                        // so that Validate sees the messages the step forms raised.
                        __builder3.AddComponentParameter(24, "EditContext", (object)(
#nullable restore
#line (34,40)-(34,52) "Components/Home/Modals/ApplicationWizardModal.razor"
                       _editContext

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(25, "HandlePreviousClick", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
#nullable restore
#line (35,50)-(35,85) "Components/Home/Modals/ApplicationWizardModal.razor"
                                              HandlePreviousClick

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(26, "HandleNextClick", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
#nullable restore
#line (36,46)-(36,77) "Components/Home/Modals/ApplicationWizardModal.razor"
                                            HandleNextClick

#line default
#line hidden
#nullable disable
                        ));
                        // Submit is wired into the wizard body, while save is wired into the
                        // footer button below.
                        __builder3.AddComponentParameter(27, "HandleSubmit", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
#nullable restore
#line (37,43)-(37,53) "Components/Home/Modals/ApplicationWizardModal.razor"
                       HandleSubmit

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(28, "IsSubmitting", (object)(
#nullable restore
#line (38,45)-(38,58) "Components/Home/Modals/ApplicationWizardModal.razor"
                         _isSubmitting

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(29, "HandleOpenDownloadApplicationFileModal", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, 
#nullable restore
#line (39,56)-(39,143) "Components/Home/Modals/ApplicationWizardModal.razor"
                                                                          HandleOpenDownloadApplicationFileModal

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(30, "HandleOpenApplicationFileMessagesModal", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, 
#nullable restore
#line (40,68)-(40,160) "Components/Home/Modals/ApplicationWizardModal.razor"
                                                                          HandleOpenApplicationFileMessagesModal

#line default
#line hidden
#nullable disable
                        ));
                        __builder3.AddComponentParameter(31, "HandleOpenNotificationModal", (object)global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Client.Models.CallbackArgs.NotificationModalCallbackArgs>(this, 
#nullable restore
#line (41,48)-(41,120) "Components/Home/Modals/ApplicationWizardModal.razor"
                                            HandleOpenNotificationModal

#line default
#line hidden
#nullable disable
                        ));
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
                // The save button is hidden while loading, so HandleSave cannot run before
                // _application and _editContext have been set by Open.
                if (
#nullable restore
#line (47,20)-(47,30) "Components/Home/Modals/ApplicationWizardModal.razor"
                !_isLoading

#line default
#line hidden
#nullable disable
                ) {
                    __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(36);
                    __builder2.AddComponentParameter(37, "IsOperationExecuting", (object)(
#nullable restore
#line (49,44)-(49,56) "Components/Home/Modals/ApplicationWizardModal.razor"
                              _isSaving

#line default
#line hidden
#nullable disable
                    ));
                    __builder2.AddComponentParameter(38, "OperationIsExecutingMessage", "Saving...");
                    __builder2.AddComponentParameter(39, "OperationEventCallback", (Microsoft.AspNetCore.Components.EventCallback)Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, 
#nullable restore
#line (51,56)-(51,66) "Components/Home/Modals/ApplicationWizardModal.razor"
                                                                  HandleSave

#line default
#line hidden
#nullable disable
                    ));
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
            // Kept outside the wizard modal so it is still rendered while the wizard body shows a
            // spinner.
            __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Shared.Modals.ValidationIssuesModal>(42);
            __builder.AddComponentReferenceCapture(43, (__value) => {
#nullable restore
#line 58 "Components/Home/Modals/ApplicationWizardModal.razor"
                                                          // The reference is only assigned after the first
                                                          // render, so _validationIssuesModal must not be used
                                                          // from OnInitialized.
                                                          _validationIssuesModal = (ValidationIssuesModal)__value;

#line default
#line hidden
#nullable disable
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(44, "\r\n\r\n");
            // Uploads the pending files when Save or Submit is clicked; also kept outside the
            // wizard modal.
            __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.ApplicationUploadFileModal>(45);
            __builder.AddComponentParameter(46, "HttpClient", HttpClient);
            __builder.AddComponentParameter(47, "HandleUploadFilesComplete", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleUploadFilesComplete));
            __builder.AddComponentReferenceCapture(48, __value => _applicationUploadFileModal = (global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.ApplicationUploadFileModal)__value);
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
