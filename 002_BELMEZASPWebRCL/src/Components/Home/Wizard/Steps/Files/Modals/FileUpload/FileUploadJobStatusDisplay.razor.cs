/*
 * Renders the per-file results of an upload job. For each file there is a row with its name and a
 * progress bar, then a short list giving bytes uploaded against the file's size and either its
 * status message or the reasons it failed. Failure reasons come from the file's bad-request
 * response when it lists any exceptions, otherwise from the upload exception's message. If neither
 * is present, the failure heading stands alone. The component keeps no state and re-renders
 * whatever the parent passes in Files.
 */
using System.Collections.Generic;
using System.Linq;
using BELMEZA.SP.Shared.Client.Utility;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload
{
    public class FileUploadJobStatusDisplay : ComponentBase
    {
        [Parameter]
        public List<Models.File> Files { get; set; } = [];

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "padding-left:33px;padding-right:33px;");

            // The loop reuses the same sequence numbers on every pass and sets no key, so Blazor
            // matches rows by position. Reordering Files therefore reuses the existing ProgressBar
            // instances for different files.
            foreach (var file in Files)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "row");

                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "col-xl-5");
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "fw-bold");
                builder.AddAttribute(8, "tabindex", "0");
                builder.AddContent(9, file.BrowserFile.Name);
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(10, "\r\n\r\n            ");

                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "col-xl-7");
                builder.OpenComponent<ProgressBar>(13);
                builder.AddComponentParameter(14, nameof(ProgressBar.ProgressBarClasses), file.ProgressBarClasses);
                // A file with no percentage yet is passed as 0, which ProgressBar draws as its
                // striped placeholder unless the file is errored.
                builder.AddComponentParameter(15, nameof(ProgressBar.PercentageComplete), file.PercentageComplete ?? 0);
                builder.AddComponentParameter(16, nameof(ProgressBar.IsErrored), file.IsErrored);
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();

                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "row mb-1");
                builder.OpenElement(19, "ul");
                builder.AddAttribute(20, "style", "list-style:none;");

                builder.OpenElement(21, "li");
                builder.AddAttribute(22, "tabindex", "0");
                // Shown for every file, errored or not, so a failed file still reports its
                // BytesUploaded.
                builder.AddContent(23, FileUtil.GetFileSizeDisplay(file.BytesUploaded, 1) + " of " + FileUtil.GetFileSizeDisplay(file.BrowserFile.Size, 1) + " uploaded");
                builder.CloseElement();

                if (file.IsErrored)
                {
                    builder.OpenElement(24, "li");
                    builder.AddAttribute(25, "tabindex", "0");
                    builder.AddMarkupContent(26, "\r\n                        Sorry, the upload failed due to these reasons:\r\n");

                    // The response's exception entries take precedence over UploadException: when
                    // both are set, only the entries are listed. An entry's key is always shown,
                    // and its reasons list appears only when its value has items.
                    if (file.BadRequestResponse is not null && file.BadRequestResponse.Exceptions.Any())
                    {
                        builder.OpenElement(27, "ul");

                        foreach (var exception in file.BadRequestResponse.Exceptions)
                        {
                            builder.OpenElement(28, "li");
                            builder.AddAttribute(29, "tabindex", "0");
                            builder.AddContent(30, exception.Key);

                            if (exception.Value is not null && exception.Value.Any())
                            {
                                builder.OpenElement(31, "ul");

                                foreach (var reason in exception.Value)
                                {
                                    builder.OpenElement(32, "li");
                                    builder.AddAttribute(33, "tabindex", "0");
                                    builder.AddContent(34, reason);
                                    builder.CloseElement();
                                }

                                builder.CloseElement();
                            }

                            builder.CloseElement();
                        }

                        builder.CloseElement();
                    }
                    else if (file.UploadException is not null)
                    {
                        builder.OpenElement(35, "ul");
                        builder.OpenElement(36, "li");
                        builder.AddAttribute(37, "tabindex", "0");
                        builder.AddContent(38, file.UploadException.Message);
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    // Closes the failure item. When neither source of reasons is present, the item
                    // holds only the apology text.
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(39, "li");
                    builder.AddAttribute(40, "tabindex", "0");
                    builder.AddContent(41, file.UploadStatusMessage);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
