/*
 * Renders one collapsible FAQ card: a header that acts as a button and shows Question with an
 * arrow icon, and a panel that hosts ChildContent. The header's data-target is "#" plus
 * CollapseElementId and the panel carries that id, so the two toggle together. The panel's
 * data-parent "#faq" ties it to an ancestor with id faq, which FAQComponent supplies.
 */
using BELMEZA.SP.Web.RCL.Shared.SVGs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.FAQ;

public class FAQEntry : ComponentBase
{
    [Parameter]
    public string CardHeaderElementId { get; set; }
    [Parameter]
    public string CollapseElementId { get; set; }
    [Parameter]
    public string Question { get; set; }
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card p-6");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header");
        builder.AddAttribute(4, "id", CardHeaderElementId);

        builder.OpenElement(5, "div");
        // The collapsed class and aria-expanded "false" match the panel below, which has only the
        // collapse class and therefore starts closed.
        builder.AddAttribute(6, "class", "card-title font-size-h4 text-dark collapsed");
        builder.AddAttribute(7, "data-toggle", "collapse");
        // Example: CollapseElementId "faq2" gives data-target "#faq2", aria-controls "faq2" and
        // panel id "faq2".
        builder.AddAttribute(8, "data-target", "#" + CollapseElementId);
        builder.AddAttribute(9, "aria-expanded", "false");
        builder.AddAttribute(10, "aria-controls", CollapseElementId);
        builder.AddAttribute(11, "role", "button");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card-label");
        builder.AddAttribute(14, "tabindex", "0");
        builder.AddContent(15, Question);
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n            ");
        builder.OpenComponent<AngleDoubleRightSVG>(17);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n    ");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "id", CollapseElementId);
        builder.AddAttribute(21, "class", "collapse");
        builder.AddAttribute(22, "data-parent", "#faq");

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "card-body pt-3 font-size-h6 font-weight-normal text-body");
        builder.AddAttribute(25, "tabindex", "0");
        // The answer fragment runs here, inside the card body, which can receive focus through
        // tabindex 0.
        builder.AddContent(26, ChildContent);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
