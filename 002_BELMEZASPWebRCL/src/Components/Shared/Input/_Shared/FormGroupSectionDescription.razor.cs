/*
 * Renders a bold heading label inside a form-group div, showing the description text followed by a
 * colon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
public class FormGroupSectionDescription : ComponentBase
{
	[Parameter]
	public string Description { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-group ml-lg-17 mb-5");
		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "font-size-h4 text-dark font-weight-bold");
		// A null description still renders the colon alone, because string concatenation treats
		// null as empty.
		builder.AddContent(4, this.Description + ":");
		builder.CloseElement();
		builder.CloseElement();
	}
}
