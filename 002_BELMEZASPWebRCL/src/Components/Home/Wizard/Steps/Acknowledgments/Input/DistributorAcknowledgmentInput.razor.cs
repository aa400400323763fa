/*
 * Collects the distributor acknowledgment through a SignatureFormGroup tagged
 * AcknowledgmentType.Distributor. The application stores the chosen signature type only as a
 * boolean. That boolean is mapped to SignatureType when rendering and mapped back when the group
 * reports a change. The application itself and the download-file modal callback are passed through
 * to the group.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input;

public class DistributorAcknowledgmentInput : AcknowledgmentInputBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SignatureFormGroup>(0);
        builder.AddComponentParameter(1, "AcknowledgmentType", AcknowledgmentType.Distributor);
        // true maps to Handwritten, and false maps to eSignature. A new application whose flag is
        // false therefore starts on eSignature.
        builder.AddComponentParameter(2, "SelectedSignatureType", Application.DistributorAcknowledgmentHandwrittenSignatureTypeIsSelected ? SignatureType.Handwritten : SignatureType.eSignature);
        builder.AddComponentParameter(3, "HandleSignatureTypeChanged", EventCallback.Factory.Create<SignatureType>(this, HandleSignatureTypeChanged));
        builder.AddComponentParameter(4, "Application", Application);
        builder.AddComponentParameter(5, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create(this, HandleOpenDownloadApplicationFileModal));
        builder.CloseComponent();
    }

    protected override void HandleSignatureTypeChanged(SignatureType selectedSignatureType)
    {
        // The inverse of the mapping above: only Handwritten stores true, and any other
        // SignatureType stores false.
        Application.DistributorAcknowledgmentHandwrittenSignatureTypeIsSelected = selectedSignatureType == SignatureType.Handwritten;
    }
}
