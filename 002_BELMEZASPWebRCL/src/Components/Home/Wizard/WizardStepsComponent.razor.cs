/*
 * Shows the body of whichever wizard step is current, inside a WizardStep wrapper. The current
 * step arrives as a parameter and selects exactly one step component to render. The modal-opening
 * callbacks received from the parent are passed on only to the steps that take them. The water-use
 * step, for one, reads its application record as a cascading value and its state by injection, so
 * nothing of that kind is passed from here.
 */
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Property;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Review;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.WaterUse;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;
public class WizardStepsComponent : ComponentBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenComponent<WizardStep>(0);
        __builder.AddAttribute(
            1,
            "ChildContent",
            (RenderFragment)(__builder2 => {
                // The branches are checked in order. Any value not named in them, such as an
                // undefined integer cast to the enum, falls through to ReviewWizardStep.
                if (CurrentApplicationWizardStep == ApplicationWizardStep.General) {
                    __builder2.OpenComponent<GeneralWizardStep>(2);
                    __builder2.CloseComponent();
                }
                else if (CurrentApplicationWizardStep == ApplicationWizardStep.Property) {
                    __builder2.OpenComponent<PropertyWizardStep>(3);
                    __builder2.CloseComponent();
                }
                else if (CurrentApplicationWizardStep == ApplicationWizardStep.WaterUse) {
                    // Each branch uses its own sequence number and component type, so changing the
                    // step replaces the rendered component instead of updating the previous one.
                    __builder2.OpenComponent<WaterUseWizardStep>(4);
                    __builder2.CloseComponent();
                }
                else if (CurrentApplicationWizardStep == ApplicationWizardStep.Files) {
                    __builder2.OpenComponent<FilesWizardStep>(5);
                    // The files step is the only one given all three modal callbacks, and each
                    // passes a value of the matching type back up to the parent's handler.
                    __builder2.AddComponentParameter(6, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                    __builder2.AddComponentParameter(7, "HandleOpenApplicationFileMessagesModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
                    __builder2.AddComponentParameter(8, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
                    __builder2.CloseComponent();
                }
                else if (CurrentApplicationWizardStep == ApplicationWizardStep.Acknowledgments) {
                    __builder2.OpenComponent<AcknowledgmentsWizardStep>(9);
                    // The acknowledgments and review steps receive only the download callback.
                    __builder2.AddComponentParameter(10, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                    __builder2.CloseComponent();
                }
                else {
                    __builder2.OpenComponent<ReviewWizardStep>(11);
                    __builder2.AddComponentParameter(12, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                    __builder2.CloseComponent();
                }
            })
        );
        __builder.CloseComponent();
    }


    #endregion
    #region Parameters

    /// <summary>
    /// Decides which single step body is rendered. Changing it from the parent swaps the component
    /// shown.
    /// </summary>
    [Parameter]
    public ApplicationWizardStep CurrentApplicationWizardStep { get; set; }

    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

    [Parameter]
    public EventCallback<NotificationModalCallbackArgs> HandleOpenNotificationModal { get; set; }

    #endregion
}
