/*
 * Draws one 20-pixel-high progress track whose fill and label follow PercentageComplete and
 * IsErrored.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload
{
    public class ProgressBar : ComponentBase
    {
        [Parameter]
        public string ProgressBarClasses { get; set; }

        [Parameter]
        public bool IsErrored { get; set; }

        [Parameter]
        public int PercentageComplete { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "progress");
            builder.AddAttribute(2, "style", "height: 20px;");

            // An errored bar fills the full width whatever its percentage. Zero or a negative
            // value without an error gets the animated grey placeholder instead.
            if (IsErrored || PercentageComplete > 0)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", ProgressBarClasses);
                builder.AddAttribute(5, "role", "progressbar");
                // The percentage is not clamped, so 150 produces a width of 150%.
                builder.AddAttribute(6, "style", IsErrored ? "width:100%" : $"width:{PercentageComplete}%");

                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "text-center");
                builder.AddAttribute(9, "tabindex", "0");

                // The number label needs at least 5 percent and takes precedence over the error
                // text. Errored at 40 shows 40%, errored at 0 shows Exception, and 3 without an
                // error draws a narrow bar with no label.
                if (PercentageComplete >= 5)
                {
                    builder.AddContent(10, $"{PercentageComplete}%");
                }
                else if (IsErrored)
                {
                    builder.AddContent(11, "Exception");
                }

                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(12, "<div class=\"progress-bar progress-bar-striped progress-bar-animated bg-secondary\" role=\"progressbar\" style=\"width:100%\"></div>");
            }

            builder.CloseElement();
        }
    }
}
