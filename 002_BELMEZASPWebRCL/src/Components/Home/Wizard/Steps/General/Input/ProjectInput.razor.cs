/*
 * Renders two optional text fields, project id and project name, each inside a FormGroup and bound
 * two-way to the Application object from the base class. Typing updates Application through the
 * ValueChanged callback. The same property expression goes to ValueExpression and to
 * ValidationMessage, so the edit context and the error text refer to one field. InputText and
 * ValidationMessage both need an EditContext cascaded from an enclosing form.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq.Expressions;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General.Input
{
    public class ProjectInput : BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base.WaterSupplyLicenseApplicationInputBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(0);
            __builder.AddComponentParameter(1, "Title", "Project id");
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(3);
                // InputText combines this class with the edit context's field state class, so
                // form-control gains the valid or invalid styling as validation runs.
                __builder2.AddComponentParameter(4, "class", "form-control");
                // Value, ValueChanged and ValueExpression together make the two-way binding. The
                // callback writes the new text back to Application.ProjectId. Because the callback
                // is created with this as its receiver, the component re-renders afterwards and
                // sends the new value back down.
                __builder2.AddComponentParameter(5, "Value", Application.ProjectId);
                __builder2.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.ProjectId = __value));
                __builder2.AddComponentParameter(7, "ValueExpression", (Expression<Func<string>>)(() => Application.ProjectId));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(8, "\r\n    ");
                __builder2.OpenElement(9, "div");
                __builder2.AddAttribute(10, "class", "text-danger mt-1");
                // Shows whatever messages the edit context holds for ProjectId. When there are
                // none, the red div stays empty.
                __builder2.OpenComponent<ValidationMessage<string>>(11);
                __builder2.AddComponentParameter(12, "For", (Expression<Func<string>>)(() => Application.ProjectId));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(13, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(14);
            __builder.AddComponentParameter(15, "Title", "Project name");
            __builder.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(17);
                __builder2.AddComponentParameter(18, "class", "form-control");
                // Same binding pattern as the project id, aimed at ProjectName. Neither field in
                // this file passes an IsRequired value to FormGroup.
                __builder2.AddComponentParameter(19, "Value", Application.ProjectName);
                __builder2.AddComponentParameter(20, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.ProjectName = __value));
                __builder2.AddComponentParameter(21, "ValueExpression", (Expression<Func<string>>)(() => Application.ProjectName));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(22, "\r\n    ");
                __builder2.OpenElement(23, "div");
                __builder2.AddAttribute(24, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(25);
                __builder2.AddComponentParameter(26, "For", (Expression<Func<string>>)(() => Application.ProjectName));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
