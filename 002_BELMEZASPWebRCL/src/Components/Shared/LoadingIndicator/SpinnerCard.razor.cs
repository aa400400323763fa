/*
 * Renders a stretched card whose body holds one centred SpinnerAlignCenter. It takes no parameters
 * and keeps no state; the nested divs only supply the card layout around the spinner.
 */
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Shared.LoadingIndicator;

/// <inheritdoc cref="SpinnerCard.razor" />
public class SpinnerCard : ComponentBase
{
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card card-custom card-stretch");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body pt-4 text-center");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card-spacer card-rounded flex-grow-1");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row m-0");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col");
        // The spinner is rendered without parameters inside the innermost column.
        builder.OpenComponent<SpinnerAlignCenter>(10);
        builder.CloseComponent();
        // These five closes unwind col, row, card-spacer, card-body and card in reverse order of
        // opening; dropping one would leave the render tree unbalanced.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion Rendering
}
