/*
 * Renders an alert listing why a chosen set of files was rejected. Collection-level messages come
 * first as plain list items. Each invalid file follows as its own item headed by its name, with
 * that file's messages in a nested list. Valid file results are not shown.
 */
using BELMEZA.SP.Shared.Models.Domain.File;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Dropzone;
public class InputFileCollectionValidationResultDisplay : ComponentBase
{
    [Parameter]
    public InputFileCollectionValidationResult InputFileCollectionValidationResult { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "alert border-0 mb-n1 fade show");
        builder.AddAttribute(2, "role", "alert");
        builder.AddMarkupContent(3, "<h4 class=\"alert-heading\" style=\"text-align:left;\" tabindex=\"0\">\r\n        Issues\r\n    </h4>\r\n\r\n    ");
        builder.AddMarkupContent(4, "<p style=\"text-align:left;\" tabindex=\"0\">\r\n        See below for issues which must be fixed before the upload may proceed.\r\n    </p>\r\n\r\n    ");

        builder.OpenElement(5, "ul");

        // Messages about the selection as a whole, such as the more-than-ten-files message, are
        // listed before any per-file entries.
        if (InputFileCollectionValidationResult.ValidationMessages.Any())
        {
            foreach (string message in InputFileCollectionValidationResult.ValidationMessages)
            {
                builder.OpenElement(6, "li");
                builder.AddAttribute(7, "style", "text-align:left;");
                builder.AddAttribute(8, "tabindex", "0");
                builder.AddContent(9, message);
                builder.CloseElement();
            }
        }

        // For example, with results for a.pdf (valid) and b.xlsx (invalid, two messages), only
        // b.xlsx is listed, with its two messages nested under it.
        if (InputFileCollectionValidationResult.InputFileValidationResults.Where(r => !r.IsValid).Any())
        {
            foreach (InputFileValidationResult invalidResult in InputFileCollectionValidationResult.InputFileValidationResults.Where(r => !r.IsValid).ToList())
            {
                builder.OpenElement(10, "li");
                builder.AddAttribute(11, "style", "text-align:left;");
                builder.AddAttribute(12, "tabindex", "0");
                builder.AddContent(13, invalidResult.InputFile.Name);

                // An invalid file with no messages still gets a list item showing just its name.
                if (invalidResult.ValidationMessages.Any())
                {
                    builder.OpenElement(14, "ul");
                    builder.AddAttribute(15, "style", "text-align:left;");
                    foreach (string fileMessage in invalidResult.ValidationMessages)
                    {
                        builder.OpenElement(16, "li");
                        builder.AddAttribute(17, "style", "text-align:left;");
                        builder.AddAttribute(18, "tabindex", "0");
                        builder.AddContent(19, fileMessage);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                builder.CloseElement();
            }
        }

        // Closes the outer ul, and the next line closes the alert div.
        builder.CloseElement();
        builder.CloseElement();
    }
}
