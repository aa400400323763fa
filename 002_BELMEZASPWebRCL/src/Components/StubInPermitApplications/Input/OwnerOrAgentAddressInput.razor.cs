/*
 * Renders the owner or agent contact and address fields: name, phone, street, city, state and zip.
 * Each field is a required FormGroup bound to a property of the cascaded application, with its own
 * validation message underneath. Text fields share one helper and the state uses a dropdown filled
 * from the application state's list. Each helper opens a region, so its inner sequence numbers
 * restart at 0 while the outer even numbers stay distinct.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input;

public class OwnerOrAgentAddressInput : StubInPermitApplicationInputBase
{
    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The current value, the setter and the expression all name the same property. The
        // expression is what ties the input and its message to that field in the EditContext.
        AddTextField(builder, 0, "Name", "text", Application.OwnerOrAgentName,
            value => Application.OwnerOrAgentName = value, () => Application.OwnerOrAgentName);
        builder.AddMarkupContent(1, "\r\n\r\n");

        AddTextField(builder, 2, "Phone number", "text", Application.OwnerOrAgentPhoneNumber,
            value => Application.OwnerOrAgentPhoneNumber = value, () => Application.OwnerOrAgentPhoneNumber);
        builder.AddMarkupContent(3, "\r\n\r\n");

        AddTextField(builder, 4, "Address", "text", Application.OwnerOrAgentAddressStreetAddress,
            value => Application.OwnerOrAgentAddressStreetAddress = value, () => Application.OwnerOrAgentAddressStreetAddress);
        builder.AddMarkupContent(5, "\r\n\r\n");

        AddTextField(builder, 6, "City", "text", Application.OwnerOrAgentAddressCity,
            value => Application.OwnerOrAgentAddressCity = value, () => Application.OwnerOrAgentAddressCity);
        builder.AddMarkupContent(7, "\r\n\r\n");

        AddStateField(builder, 8);
        builder.AddMarkupContent(9, "\r\n\r\n");

        AddTextField(builder, 10, "Zip code", "text", Application.OwnerOrAgentAddressZipCode,
            value => Application.OwnerOrAgentAddressZipCode = value, () => Application.OwnerOrAgentAddressZipCode);
    }

    private void AddTextField(RenderTreeBuilder builder, int sequence, string title, string type, string value,
        Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        // The region scopes the inner sequence numbers. Repeated calls can therefore reuse 0 to 6
        // without clashing, as long as each caller passes a distinct, increasing outer sequence.
        builder.OpenRegion(sequence);
        builder.OpenComponent<FormGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "IsRequired", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            // The "type" and "class" parameters are passed through to the rendered input element
            // as attributes.
            content.OpenComponent<InputText>(0);
            content.AddComponentParameter(1, "type", type);
            content.AddComponentParameter(2, "class", "form-control");
            content.AddComponentParameter(3, "Value", value);
            content.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            content.AddComponentParameter(5, "ValueExpression", valueExpression);
            content.CloseComponent();
            // Sequence 6 follows the input's own numbers 0 to 5 inside this child content.
            AddValidationMessage(content, 6, valueExpression);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void AddStateField(RenderTreeBuilder builder, int sequence)
    {
        // The expression is built once so that the select and its validation message identify the
        // same field.
        Expression<Func<string>> valueExpression = () => Application.OwnerOrAgentAddressStateCode;

        builder.OpenRegion(sequence);
        builder.OpenComponent<FormGroup>(0);
        builder.AddComponentParameter(1, "Title", "State");
        builder.AddComponentParameter(2, "IsRequired", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<InputSelect<string>>(0);
            content.AddComponentParameter(1, "class", "form-control");
            content.AddComponentParameter(2, "Value", Application.OwnerOrAgentAddressStateCode);
            content.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this,
                value => Application.OwnerOrAgentAddressStateCode = value));
            content.AddComponentParameter(4, "ValueExpression", valueExpression);
            content.AddComponentParameter(5, "ChildContent", (RenderFragment)(options =>
            {
                // A blank first option means no state appears chosen until the user picks one.
                options.AddMarkupContent(0, "<option value></option>");
                // When the state list is null or empty, only the blank option is rendered.
                if (ApplicationState.States != null && ApplicationState.States.Any())
                {
                    foreach (var state in ApplicationState.States)
                    {
                        // Reusing sequence numbers inside the loop is allowed; each option posts
                        // the state's Code and displays its Value.
                        options.OpenElement(1, "option");
                        options.AddAttribute(2, "value", state.Code);
                        options.AddContent(3, state.Value);
                        options.CloseElement();
                    }
                }
            }));
            content.CloseComponent();
            // Sequence 6 keeps a gap after the select's numbers 0 to 5.
            AddValidationMessage(content, 6, valueExpression);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The helper is static and takes the builder and sequence from the caller. It wraps the
    /// message in its own region so that both field helpers can call it with the same sequence.
    /// </summary>
    private static void AddValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.AddMarkupContent(0, "\r\n    ");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "text-danger mt-1");
        builder.OpenComponent<ValidationMessage<string>>(3);
        // ValidationMessage shows the messages recorded for this field in the EditContext cascaded
        // by the enclosing EditForm.
        builder.AddComponentParameter(4, "For", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion
}
