/*
 * Renders an empty div styled as a horizontal separator: solid by default, dashed, or with no line
 * style, depending on the flags.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;

public class Separator : ComponentBase
{
    [Parameter]
    public bool IsDashed { get; set; } = false;
    [Parameter]
    public bool IsHidden { get; set; } = false;

    private string _classes = "separator separator-solid my-8";

    /// <summary>
    /// This runs once per instance, so the class is fixed from the first parameter values, and
    /// IsDashed wins when both flags are true.
    /// </summary>
    protected override void OnInitialized()
    {
        if (this.IsDashed)
        {
            this._classes = "separator separator-dashed my-8";
        }
        else if (this.IsHidden)
        {
            this._classes = "separator my-8";
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", this._classes);
        builder.CloseElement();
    }
}
