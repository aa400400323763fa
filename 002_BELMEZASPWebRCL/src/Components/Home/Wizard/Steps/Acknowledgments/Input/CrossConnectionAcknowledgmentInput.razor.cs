/*
 * Collects the cross-connection acknowledgment as a drawn e-signature. The signature pad receives
 * Application.CrossConnectionAcknowledgmentESignature as its current value and reports each change
 * back through HandleESignatureChanged, which writes the bytes onto the application. A
 * ValidationMessage bound to the same property shows any form validation error for it directly
 * under the pad.
 */
using System.Linq.Expressions;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.RCL.Controls;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input;

public class CrossConnectionAcknowledgmentInput : AcknowledgmentInputBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FormGroup>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<SignaturePadControl>(2);
            childBuilder.AddComponentParameter(3, "ESignature", Application.CrossConnectionAcknowledgmentESignature);
            // Typed as byte[] so the pad's raw signature bytes arrive unchanged in the override
            // below.
            childBuilder.AddComponentParameter(4, "HandleESignatureChanged", EventCallback.Factory.Create<byte[]>(this, HandleESignatureChanged));
            childBuilder.CloseComponent();

            childBuilder.AddMarkupContent(5, "\r\n    ");

            childBuilder.OpenElement(6, "div");
            childBuilder.AddAttribute(7, "class", "text-danger mt-2");
            childBuilder.OpenComponent<ValidationMessage<byte[]>>(8);
            // The For expression must name the same property that HandleESignatureChanged assigns,
            // otherwise errors for the signature would not show here.
            childBuilder.AddComponentParameter(9, "For", (Expression<Func<byte[]>>)(() => Application.CrossConnectionAcknowledgmentESignature));
            childBuilder.CloseComponent();
            childBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Overrides the base hook. It stores the bytes on the shared application, so the next render
    /// passes them back to the pad as ESignature.
    /// </summary>
    protected override void HandleESignatureChanged(byte[] eSignature)
    {
        Application.CrossConnectionAcknowledgmentESignature = eSignature;
    }
}
