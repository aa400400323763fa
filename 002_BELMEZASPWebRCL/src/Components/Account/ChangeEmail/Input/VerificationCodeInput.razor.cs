/*
 * Renders the verification-code step. It shows the address being verified and a text box bound to
 * VerificationCode on the parent's shared ChangeEmailInput, with that field's validation message.
 * Key presses invoke OnInput, which lets the parent clear its missing-code message.
 */
using System.Linq.Expressions;
using BELMEZA.SP.Web.Shared.Models.Input.Account.ChangeEmail;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Input;

public class VerificationCodeInput : ComponentBase
{
	[Parameter] public ChangeEmailInput ChangeEmailInput { get; set; } = null!;
	[Parameter] public EventCallback OnInput { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "mb-4");
		builder.AddAttribute(2, "tabindex", "0");
		// Shows NewEmail as the parent sent it, already trimmed.
		builder.AddContent(3, $"Verifying email address: {ChangeEmailInput.NewEmail}");
		builder.CloseElement();
		builder.AddMarkupContent(4, "\n");

		builder.AddMarkupContent(5, "<label for=\"verificationCode\" tabindex=\"0\">Enter verification code:</label>\n");

		builder.OpenComponent<InputText>(6);
		builder.AddComponentParameter(7, "id", "verificationCode");
		// Unmatched parameters reach the input element, so each key press calls the parent's
		// handler and the browser limits entry to 6 characters.
		builder.AddComponentParameter(8, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnInput));
		builder.AddComponentParameter(9, "class", "form-control");
		builder.AddComponentParameter(10, "MaxLength", "6");
		builder.AddComponentParameter(11, "Value", ChangeEmailInput.VerificationCode);
		builder.AddComponentParameter(
			12,
			"ValueChanged",
			EventCallback.Factory.Create<string>(this, (string value) => { ChangeEmailInput.VerificationCode = value; }));
		// Ties the text box to the VerificationCode field of the EditContext, so its validation
		// messages match this field.
		builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<string>>)(() => ChangeEmailInput.VerificationCode));
		builder.CloseComponent();
		builder.AddMarkupContent(14, "\n");

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "text-danger mt-2");

		// Shows data-annotation errors for the code.
		builder.OpenComponent<ValidationMessage<string>>(17);
		builder.AddComponentParameter(18, "For", (Expression<Func<string>>)(() => ChangeEmailInput.VerificationCode));
		builder.AddComponentParameter(19, "tabindex", "0");
		builder.CloseComponent();

		builder.CloseElement();
	}
}
