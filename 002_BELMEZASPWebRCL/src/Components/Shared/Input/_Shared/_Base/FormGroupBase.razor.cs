/*
 * Shared parameters for form group components: the label title, the required-marker flag, the
 * description and the wrapped content.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared._Base;

public class FormGroupBase : ComponentBase
{
    [Parameter]
    public string Title { get; set; }

    [Parameter]
    public bool IsRequired { get; set; } = false;

    [Parameter]
    public string Description { get; set; }

    [Parameter]
    public RenderFragment ChildContent { get; set; }
}
