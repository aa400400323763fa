/*
 * Renders a form group wrapper around an input: an optional label row, then the wrapped child
 * content. It uses the title, required flag, description and content declared in FormGroupBase.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Tooltip;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;

public class FormGroup : FormGroupBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group ml-lg-17 mb-4 mb-sm-9");
        // With no title, the required marker, the tooltip and the description are all skipped, and
        // only the child content renders.
        if (!string.IsNullOrEmpty(this.Title))
        {
            builder.OpenElement(2, "label");
            builder.AddContent(3, this.Title);
            builder.CloseElement();
            if (this.IsRequired)
            {
                builder.AddMarkupContent(4, "<span class=\"text-danger font-size-h4 ml-2\">*</span>");
            }
            // An exact match on the title text adds the project id tooltip; any other spelling or
            // casing shows no tooltip.
            if (this.Title == "Project id")
            {
                builder.OpenComponent<ProjectIdTooltipComponent>(5);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(this.Description))
            {
                builder.OpenElement(6, "span");
                builder.AddAttribute(7, "class", "ml-2 font-size-sm");
                builder.AddContent(8, this.Description);
                builder.CloseElement();
            }
        }
        // The child content renders whether or not a title is set.
        builder.AddContent(9, this.ChildContent);
        builder.CloseElement();
    }
}
