/*
 * Renders the requestor's contact fields as text inputs bound to properties of Application: name,
 * job title, phone, company and email. Every field except job title is marked required. Each field
 * goes through AddTextField, which wraps an InputText and its ValidationMessage in a FormGroup.
 * The setter lambda writes edits back to Application, and the shared property expression ties the
 * input and its message to the same field.
 */
using System;
using System.Linq.Expressions;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General.Input
{
    public class RequestorInput : WaterSupplyLicenseApplicationInputBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fields start at 0, 20, 40, 60 and 80. The helper uses offsets 0 to 13, so the
            // separator markup at 19, 39 and so on stays clear of them.
            AddTextField(builder, 0, "Requested by", true,
                Application.RequestorName, value => Application.RequestorName = value, () => Application.RequestorName);
            builder.AddMarkupContent(19, "\r\n\r\n");

            AddTextField(builder, 20, "Job title", false,
                Application.RequestorJobTitle, value => Application.RequestorJobTitle = value, () => Application.RequestorJobTitle);
            builder.AddMarkupContent(39, "\r\n\r\n");

            AddTextField(builder, 40, "Phone number", true,
                Application.RequestorPhoneNumber, value => Application.RequestorPhoneNumber = value, () => Application.RequestorPhoneNumber);
            builder.AddMarkupContent(59, "\r\n\r\n");

            AddTextField(builder, 60, "Company name", true,
                Application.RequestorCompanyName, value => Application.RequestorCompanyName = value, () => Application.RequestorCompanyName);
            builder.AddMarkupContent(79, "\r\n\r\n");

            AddTextField(builder, 80, "Email address", true,
                Application.RequestorEmailAddress, value => Application.RequestorEmailAddress = value, () => Application.RequestorEmailAddress);
        }

        /// <summary>
        /// valueExpression must point at the same property that setValue writes. Otherwise
        /// validation messages attach to a different field than the one being edited.
        /// </summary>
        private void AddTextField(RenderTreeBuilder builder, int sequence, string title, bool isRequired,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression)
        {
            builder.OpenComponent<FormGroup>(sequence);
            builder.AddComponentParameter(sequence + 1, "Title", title);
            // When the field is optional the parameter is left out and sequence + 2 goes unused,
            // so FormGroup keeps its own default.
            if (isRequired)
            {
                builder.AddComponentParameter(sequence + 2, "IsRequired", true);
            }
            builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<InputText>(sequence + 4);
                content.AddComponentParameter(sequence + 5, "class", "form-control");
                content.AddComponentParameter(sequence + 6, "Value", value);
                // Using this as the receiver makes the component re-render after each change.
                content.AddComponentParameter(sequence + 7, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
                content.AddComponentParameter(sequence + 8, "ValueExpression", valueExpression);
                content.CloseComponent();
                content.AddMarkupContent(sequence + 9, "\r\n    ");
                content.OpenElement(sequence + 10, "div");
                content.AddAttribute(sequence + 11, "class", "text-danger mt-1");
                content.OpenComponent<ValidationMessage<string>>(sequence + 12);
                // Reusing the input's expression makes the message show errors for exactly this
                // property.
                content.AddComponentParameter(sequence + 13, "For", valueExpression);
                content.CloseComponent();
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
