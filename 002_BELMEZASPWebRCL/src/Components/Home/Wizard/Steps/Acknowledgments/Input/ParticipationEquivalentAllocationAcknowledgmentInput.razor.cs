/*
 * Lets the user choose between a handwritten signature and an e-signature for the
 * participation-equivalent-allocation acknowledgment, with the UI delegated to SignatureFormGroup.
 * The choice is stored on Application as a single boolean. It is converted to a SignatureType when
 * rendering and converted back in HandleSignatureTypeChanged.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input;

public class ParticipationEquivalentAllocationAcknowledgmentInput : AcknowledgmentInputBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SignatureFormGroup>(0);
        builder.AddComponentParameter(1, "AcknowledgmentType", AcknowledgmentType.ParticipationEquivalentAllocation);
        // A false flag is shown as eSignature, so only an explicit handwritten choice selects the
        // handwritten path.
        builder.AddComponentParameter(2, "SelectedSignatureType",
            Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureTypeIsSelected
                ? SignatureType.Handwritten
                : SignatureType.eSignature);
        builder.AddComponentParameter(3, "HandleSignatureTypeChanged", EventCallback.Factory.Create<SignatureType>(this, HandleSignatureTypeChanged));
        builder.AddComponentParameter(4, "Application", Application);
        // Forwards the parent's download-modal callback so the form group can ask the page to open
        // the application file download dialog.
        builder.AddComponentParameter(5, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
        builder.CloseComponent();
    }

    protected override void HandleSignatureTypeChanged(SignatureType selectedSignatureType)
    {
        // Any type other than Handwritten stores false, which the next render maps back to
        // eSignature.
        Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureTypeIsSelected = selectedSignatureType == SignatureType.Handwritten;
    }
}
