/*
 * Renders the form's submit and cancel buttons in one of two states chosen by IsSubmitting. While
 * a submit is running, it shows a disabled "Submitting..." button with spinner classes and a
 * disabled Cancel link that has no href. Otherwise it shows an enabled Submit button and a Cancel
 * NavLink. The parent decides the state by passing IsSubmitting on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Buttons;

public class FormButtonsComponent : ComponentBase
{
	[Parameter] public bool IsSubmitting { get; set; }
	[Parameter] public string CancelRoute { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The two branches use separate sequence numbers (0–4 and 5–11), so the diff treats them
		// as different frames rather than patching one button into the other.
		if (IsSubmitting)
		{
			builder.AddMarkupContent(
				0,
				"<button type=\"submit\" class=\"btn btn-primary font-weight-bolder text-uppercase px-13 py-4 spinner spinner-white spinner-right disabled\" data-wizard-type=\"action-submit\" style=\"margin-right:13px;\" disabled>\n" +
				"Submitting...\n" +
				"</button>\n");

			builder.OpenComponent<NavLink>(1);
			builder.AddComponentParameter(2, "class", "btn btn-secondary font-weight-bolder text-uppercase px-9 py-4 disabled");
			builder.AddAttribute(3, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(4, "Cancel")));
			builder.CloseComponent();
			// Returning here keeps the enabled buttons from being added after the disabled ones.
			return;
		}

		builder.AddMarkupContent(
			5,
			"<button type=\"submit\" class=\"btn btn-primary font-weight-bolder text-uppercase px-13 py-4\" style=\"margin-right:13px;\">Submit</button>\n");

		builder.OpenComponent<NavLink>(6);
		builder.AddComponentParameter(7, "class", "btn btn-secondary font-weight-bolder text-uppercase px-9 py-4");
		// Cancel goes to CancelRoute; without one, an empty href points it at the app's base path.
		// With NavLinkMatch.All it is marked active only on that exact path.
		builder.AddComponentParameter(8, "href", CancelRoute ?? "");
		builder.AddComponentParameter(9, "Match", NavLinkMatch.All);
		builder.AddAttribute(10, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(11, "Cancel")));
		builder.CloseComponent();
	}
}
