/*
 * Renders a single message in the left four-column term of a Bootstrap row definition list, with
 * an empty eight-column cell filling the rest, matching the layout of the file summary rows.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.Shared;

public class Notification : ComponentBase
{
    [Parameter]
    public string Message { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "dl");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "dt");
        builder.AddAttribute(3, "class", "col-sm-4");
        builder.AddContent(4, Message);
        builder.CloseElement();

        builder.AddMarkupContent(5, "\r\n    <dd class=\"col-sm-8\"></dd>");

        builder.CloseElement();
    }
}
