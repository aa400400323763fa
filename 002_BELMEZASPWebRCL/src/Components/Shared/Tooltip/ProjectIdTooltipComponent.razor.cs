/*
 * Renders a small round "?" button that, when clicked, asks page JavaScript to show a modal
 * identified by a fixed element id. The component does not render that modal itself. An interop
 * failure is logged and sends the user to the error page with a full reload.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Tooltip;

/// <inheritdoc cref="ProjectIdTooltipComponent.razor" />
public class ProjectIdTooltipComponent : ComponentBase
{
    #region Private Properties

    /// <summary>
    /// Fixed element id passed to spShared.showModal on every click.
    /// </summary>
    private const string _projectIdModalId = "waterSupplyLicenseApplicationProjectIdFieldExplanationModal";

    [Inject]
    private ILogger<ProjectIdTooltipComponent> _logger { get; set; }

    [Inject]
    private NavigationManager _navigation { get; set; }

    [Inject]
    private IJSRuntime _jsRuntime { get; set; }

    #endregion Private Properties
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
        builder.AddAttribute(3, "class", "btn btn-secondary btn-icon btn-circle btn-xs ml-2 mb-2");
        builder.AddContent(4, "?");
        builder.CloseElement();
    }

    #endregion Rendering
    #region Private Methods

    private async Task HandleClick()
    {
        // Any exception from the interop call, such as the script function not being defined in
        // the page, is caught here instead of reaching the renderer.
        try
        {
            await _jsRuntime.InvokeVoidAsync("spShared.showModal", _projectIdModalId, true);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, ex.Message);
            // Passing true forces a full browser load of /error rather than in-app routing.
            _navigation.NavigateTo("/error", true);
        }
    }

    #endregion Private Methods
}
