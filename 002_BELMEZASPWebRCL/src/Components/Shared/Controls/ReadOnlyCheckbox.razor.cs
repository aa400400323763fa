/*
 * Renders a disabled checkbox that shows the boolean Value, followed by LabelText, inside a div
 * and a label styled with a not-allowed cursor.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Controls;


public class ReadOnlyCheckbox : ComponentBase
{
	[Parameter]
	public bool Value { get; set; } = false;
	[Parameter]
	public string LabelText { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "checkbox-inline");
		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "checkbox");
		builder.AddAttribute(4, "style", "font-size:1.2rem !important;cursor:not-allowed;");
		builder.OpenElement(5, "input");
		builder.AddAttribute(6, "type", "checkbox");
		builder.AddAttribute(7, "disabled", "disabled");
		// BindConverter.FormatValue turns the bool into the checkbox's checked value, so true
		// shows the box ticked and false leaves it clear.
		builder.AddAttribute(8, "checked", BindConverter.FormatValue(this.Value));
		// The binder writes a change event back into Value, and SetUpdatesAttributeName tells the
		// renderer that this event updates the checked attribute, so its diff keeps that attribute
		// in step with the element.
		builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, value => this.Value = value, this.Value));
		builder.SetUpdatesAttributeName("checked");
		builder.CloseElement();
		builder.AddMarkupContent(10, "\r\n        <span></span>\r\n        ");
		builder.AddContent(11, this.LabelText);
		builder.CloseElement();
		builder.CloseElement();
	}
}
