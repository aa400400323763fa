/*
 * Renders a signature pad for the owner or authorized agent, with validation errors shown for that
 * signature. The pad reads its current value from Application and reports each change through
 * HandleESignatureChanged. That method writes the bytes back to the same property that the
 * validation message watches.
 */
using BELMEZA.SP.Shared.RCL.Controls;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input;

public class OwnerOrAuthorizedAgentAcknowledgmentInput : AcknowledgmentInputBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FormGroup>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SignaturePadControl>(2);
            content.AddComponentParameter(3, "ESignature", Application.OwnerOrAuthorizedAgentAcknowledgmentESignature);
            // Binding the callback to this component makes Blazor re-render it after the handler
            // runs, so the pad receives the updated signature on the next render.
            content.AddComponentParameter(4, "HandleESignatureChanged", EventCallback.Factory.Create<byte[]>(this, HandleESignatureChanged));
            content.CloseComponent();
            content.AddMarkupContent(5, "\r\n    ");
            content.OpenElement(6, "div");
            content.AddAttribute(7, "class", "text-danger mt-2");
            content.OpenComponent<ValidationMessage<byte[]>>(8);
            // The expression must point at the same property the pad writes to, or the messages
            // shown would belong to another field. ValidationMessage also needs a cascading
            // EditContext from an enclosing form.
            content.AddComponentParameter(9, "For", (Expression<Func<byte[]>>)(() => Application.OwnerOrAuthorizedAgentAcknowledgmentESignature));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();
    }

    protected override void HandleESignatureChanged(byte[] eSignature)
    {
        // The array is stored as received; an empty or null value is left for validation to
        // report.
        Application.OwnerOrAuthorizedAgentAcknowledgmentESignature = eSignature;
    }
}
