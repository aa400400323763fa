/*
 * Shared base for acknowledgment inputs: it renders nothing and supplies no-op signature handlers,
 * so each derived component overrides only the rendering and handlers it uses. It also exposes the
 * download-modal callback for derived components to forward.
 */
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input._Base;

public class AcknowledgmentInputBase : WaterSupplyLicenseApplicationInputBase
{
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) { }

    protected virtual void HandleSignatureTypeChanged(SignatureType selectedSignatureType) { }
    protected virtual void HandleESignatureChanged(byte[] eSignature) { }
}
