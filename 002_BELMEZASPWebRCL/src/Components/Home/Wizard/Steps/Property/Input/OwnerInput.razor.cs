/*
 * Renders the property owner form: name, company, role, street address, city, state, zip code and
 * phone number, each in its own FormGroup with a validation message under it. Every field is bound
 * two-way to a property of the base class's Application object. Each binding passes the same
 * property expression to ValueExpression and to ValidationMessage, so the edit context tracks and
 * reports each field by that path. The role and state drop-downs take their options from
 * ApplicationState lists. All inputs need an EditContext cascaded from an enclosing form.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Property.Input
{
    public class OwnerInput : BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base.WaterSupplyLicenseApplicationInputBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Name is marked required only through FormGroup's IsRequired flag. Whatever that flag
            // shows is up to FormGroup; turning away an empty name depends on the validation the
            // edit context runs.
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(0);
            __builder.AddComponentParameter(1, "Title", "Name");
            __builder.AddComponentParameter(2, "IsRequired", true);
            // ChildContent is a delegate that FormGroup invokes while it renders, so
            // Application.PropertyOwnerName is read at that moment, not when this method runs.
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(4);
                // type and class are not InputText parameters. InputText collects them as extra
                // attributes and writes them onto the input element, joining class with the edit
                // context's field state class, such as valid or invalid.
                __builder2.AddComponentParameter(5, "type", "text");
                __builder2.AddComponentParameter(6, "class", "form-control");
                __builder2.AddComponentParameter(7, "Value", Application.PropertyOwnerName);
                // The callback stores the typed text in Application. With this as the receiver,
                // the event ends by re-rendering this component, which passes the new value back
                // down as Value.
                __builder2.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerName = __value));
                // ValueExpression tells InputText which model and property it edits, so change
                // notices and validation state are recorded against PropertyOwnerName in the edit
                // context.
                __builder2.AddComponentParameter(9, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerName));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(10, "\r\n    ");
                __builder2.OpenElement(11, "div");
                __builder2.AddAttribute(12, "class", "text-danger mt-1");
                // The For expression must name the same property as the ValueExpression above, or
                // the messages shown here belong to another field. When there are no messages, the
                // div stays empty.
                __builder2.OpenComponent<ValidationMessage<string>>(13);
                __builder2.AddComponentParameter(14, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerName));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            // The blank-line text between groups only adds whitespace nodes to the HTML.
            __builder.AddMarkupContent(15, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(16);
            // Company is the only field on this form that passes no IsRequired value to FormGroup.
            __builder.AddComponentParameter(17, "Title", "Company");
            __builder.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(19);
                __builder2.AddComponentParameter(20, "type", "text");
                __builder2.AddComponentParameter(21, "class", "form-control");
                __builder2.AddComponentParameter(22, "Value", Application.PropertyCompanyName);
                __builder2.AddComponentParameter(23, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyCompanyName = __value));
                __builder2.AddComponentParameter(24, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyCompanyName));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(25, "\r\n    ");
                __builder2.OpenElement(26, "div");
                __builder2.AddAttribute(27, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(28);
                __builder2.AddComponentParameter(29, "For", (Expression<Func<string>>)(() => Application.PropertyCompanyName));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(30, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(31);
            __builder.AddComponentParameter(32, "Title", "Your role/affiliation");
            __builder.AddComponentParameter(33, "IsRequired", true);
            __builder.AddAttribute(34, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The role is kept as a nullable Guid. InputSelect parses the chosen option's text
                // back into a Guid, and the blank choice gives null, so having no role is stored
                // as null.
                __builder2.OpenComponent<InputSelect<Guid?>>(35);
                __builder2.AddComponentParameter(36, "class", "form-control");
                __builder2.AddComponentParameter(37, "Value", Application.PropertyRoleValueId);
                // Picking an option raises this callback with the parsed value; choosing a role
                // stores that role's Id. If the text fails to parse, InputSelect leaves the
                // property unchanged and records a parse error in the edit context instead.
                __builder2.AddComponentParameter(38, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, (Guid? __value) => Application.PropertyRoleValueId = __value));
                __builder2.AddComponentParameter(39, "ValueExpression", (Expression<Func<Guid?>>)(() => Application.PropertyRoleValueId));
                __builder2.AddComponentParameter(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // The blank option comes first, so when PropertyRoleValueId is null the box
                    // shows empty rather than the first role.
                    __builder3.AddMarkupContent(41, "<option value></option>");
                    // When the role list is null or empty, only the blank option is rendered and
                    // no role can be chosen. The null check also keeps the foreach from throwing.
                    if (ApplicationState.PropertyRoleValues != null && ApplicationState.PropertyRoleValues.Any())
                    {
                        foreach (var role in ApplicationState.PropertyRoleValues)
                        {
                            // Each option reuses sequence numbers 42 to 44, so the renderer
                            // matches options by their position. With two roles, the select holds
                            // three options: the blank one plus one per role.
                            __builder3.OpenElement(42, "option");
                            // The Guid Id goes out as the option value and comes back through
                            // InputSelect as the selected value; role.Value is only the visible
                            // label.
                            __builder3.AddAttribute(43, "value", role.Id);
                            __builder3.AddContent(44, role.Value);
                            __builder3.CloseElement();
                        }
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(45, "\r\n    ");
                __builder2.OpenElement(46, "div");
                __builder2.AddAttribute(47, "class", "text-danger mt-1");
                // The type argument Guid? must match the bound property's type, because For is
                // typed as an expression returning that type.
                __builder2.OpenComponent<ValidationMessage<Guid?>>(48);
                __builder2.AddComponentParameter(49, "For", (Expression<Func<Guid?>>)(() => Application.PropertyRoleValueId));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(50, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(51);
            __builder.AddComponentParameter(52, "Title", "Address");
            __builder.AddComponentParameter(53, "IsRequired", true);
            __builder.AddAttribute(54, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(55);
                __builder2.AddComponentParameter(56, "type", "text");
                __builder2.AddComponentParameter(57, "class", "form-control");
                // Street address, city, zip code and phone follow the same text binding as the
                // name, each against its own PropertyOwner property.
                __builder2.AddComponentParameter(58, "Value", Application.PropertyOwnerAddressStreetAddress);
                __builder2.AddComponentParameter(59, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerAddressStreetAddress = __value));
                __builder2.AddComponentParameter(60, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressStreetAddress));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(61, "\r\n    ");
                __builder2.OpenElement(62, "div");
                __builder2.AddAttribute(63, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(64);
                __builder2.AddComponentParameter(65, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressStreetAddress));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(66, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(67);
            __builder.AddComponentParameter(68, "Title", "City");
            __builder.AddComponentParameter(69, "IsRequired", true);
            __builder.AddAttribute(70, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(71);
                __builder2.AddComponentParameter(72, "type", "text");
                __builder2.AddComponentParameter(73, "class", "form-control");
                __builder2.AddComponentParameter(74, "Value", Application.PropertyOwnerAddressCity);
                __builder2.AddComponentParameter(75, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerAddressCity = __value));
                __builder2.AddComponentParameter(76, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressCity));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(77, "\r\n    ");
                __builder2.OpenElement(78, "div");
                __builder2.AddAttribute(79, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(80);
                __builder2.AddComponentParameter(81, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressCity));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(82, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(83);
            __builder.AddComponentParameter(84, "Title", "State");
            __builder.AddComponentParameter(85, "IsRequired", true);
            __builder.AddAttribute(86, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // State is picked from a list and stored as its code string. InputSelect of string
                // takes the option value as it is, so the blank option stores an empty string
                // rather than null.
                __builder2.OpenComponent<InputSelect<string>>(87);
                __builder2.AddComponentParameter(88, "class", "form-control");
                __builder2.AddComponentParameter(89, "Value", Application.PropertyOwnerAddressStateCode);
                __builder2.AddComponentParameter(90, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerAddressStateCode = __value));
                __builder2.AddComponentParameter(91, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressStateCode));
                __builder2.AddComponentParameter(92, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(93, "<option value></option>");
                    // A null or empty States list leaves only the blank option, so no state can be
                    // picked until the list holds entries.
                    if (ApplicationState.States != null && ApplicationState.States.Any())
                    {
                        foreach (var state in ApplicationState.States)
                        {
                            __builder3.OpenElement(94, "option");
                            // The state's Code is what gets stored; state.Value is the label the
                            // user reads.
                            __builder3.AddAttribute(95, "value", state.Code);
                            __builder3.AddContent(96, state.Value);
                            __builder3.CloseElement();
                        }
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(97, "\r\n    ");
                __builder2.OpenElement(98, "div");
                __builder2.AddAttribute(99, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(100);
                __builder2.AddComponentParameter(101, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressStateCode));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(102, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(103);
            __builder.AddComponentParameter(104, "Title", "Zip code");
            __builder.AddComponentParameter(105, "IsRequired", true);
            __builder.AddAttribute(106, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(107);
                __builder2.AddComponentParameter(108, "type", "text");
                __builder2.AddComponentParameter(109, "class", "form-control");
                // Zip code is bound as text, so a value such as 02134 keeps its leading zero and a
                // form like 12345-6789 passes through unchanged.
                __builder2.AddComponentParameter(110, "Value", Application.PropertyOwnerAddressZipCode);
                __builder2.AddComponentParameter(111, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerAddressZipCode = __value));
                __builder2.AddComponentParameter(112, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressZipCode));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(113, "\r\n    ");
                __builder2.OpenElement(114, "div");
                __builder2.AddAttribute(115, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(116);
                __builder2.AddComponentParameter(117, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerAddressZipCode));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(118, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(119);
            __builder.AddComponentParameter(120, "Title", "Phone number");
            __builder.AddComponentParameter(121, "IsRequired", true);
            __builder.AddAttribute(122, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(123);
                // type tel only asks the browser for a phone-style input. The binding is still a
                // plain string, and no phone format is checked here.
                __builder2.AddComponentParameter(124, "type", "tel");
                __builder2.AddComponentParameter(125, "class", "form-control");
                __builder2.AddComponentParameter(126, "Value", Application.PropertyOwnerPhoneNumber);
                __builder2.AddComponentParameter(127, "ValueChanged", EventCallback.Factory.Create<string>(this, (string __value) => Application.PropertyOwnerPhoneNumber = __value));
                __builder2.AddComponentParameter(128, "ValueExpression", (Expression<Func<string>>)(() => Application.PropertyOwnerPhoneNumber));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(129, "\r\n    ");
                __builder2.OpenElement(130, "div");
                __builder2.AddAttribute(131, "class", "text-danger mt-1");
                __builder2.OpenComponent<ValidationMessage<string>>(132);
                __builder2.AddComponentParameter(133, "For", (Expression<Func<string>>)(() => Application.PropertyOwnerPhoneNumber));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
