/*
 * Renders the new-email text box, bound to NewEmail on the parent's shared ChangeEmailInput, along
 * with its validation message. When IsEmailAlreadyInUse is set, it also shows an in-use notice.
 * Every key press invokes OnInput so that the parent can clear its error flags.
 */
using System.Linq.Expressions;
using BELMEZA.SP.Web.Shared.Models.Input.Account.ChangeEmail;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Input;

public class NewEmailInput : ComponentBase
{
	[Parameter] public ChangeEmailInput ChangeEmailInput { get; set; } = null!;
	[Parameter] public EventCallback OnInput { get; set; }
	[Parameter] public bool IsEmailAlreadyInUse { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<label for=\"newEmail\" tabindex=\"0\">Enter new email address:</label>\n");

		builder.OpenComponent<InputText>(1);
		builder.AddComponentParameter(2, "id", "newEmail");
		// InputText passes unmatched parameters such as onkeydown and MaxLength through to the
		// input element. The parent's callback therefore runs on every key press, and the browser
		// caps entry at 50 characters.
		builder.AddComponentParameter(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnInput));
		builder.AddComponentParameter(4, "class", "form-control");
		builder.AddComponentParameter(5, "MaxLength", "50");
		builder.AddComponentParameter(6, "Value", ChangeEmailInput.NewEmail);
		builder.AddComponentParameter(
			7,
			"ValueChanged",
			EventCallback.Factory.Create<string>(this, (string value) => { ChangeEmailInput.NewEmail = value; }));
		// ValueExpression names the field for the EditContext, so the field's validation state and
		// the ValidationMessage below refer to the same property.
		builder.AddComponentParameter(8, "ValueExpression", (Expression<Func<string>>)(() => ChangeEmailInput.NewEmail));
		builder.CloseComponent();
		builder.AddMarkupContent(9, "\n");

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "text-danger mt-2");

		builder.OpenComponent<ValidationMessage<string>>(12);
		builder.AddComponentParameter(13, "For", (Expression<Func<string>>)(() => ChangeEmailInput.NewEmail));
		builder.AddComponentParameter(14, "tabindex", "0");
		builder.CloseComponent();

		if (IsEmailAlreadyInUse)
		{
			builder.AddMarkupContent(
				15,
				"<span class=\"form-text\" tabindex=\"0\">This email address is already in use.  Please enter a different email address.</span>");
		}

		builder.CloseElement();
	}
}
