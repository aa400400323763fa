/*
 * Shows the headline of the upload modal. While uploading, it shows a clock icon, the overall
 * message and a detail line for the file in progress. Once uploading stops, it shows a completion
 * heading that says whether any file in Files errored.
 */
using System.Collections.Generic;
using System.Linq;
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload
{
    public class FileUploadStatusDisplay : ComponentBase
    {
        [Parameter]
        public bool IsUploading { get; set; }

        [Parameter]
        public string OverallUploadStatusMessage { get; set; }

        [Parameter]
        public Models.File FileUploading { get; set; }

        [Parameter]
        public List<Models.File> Files { get; set; } = [];

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // FileUploading is read unconditionally in this branch, so the parent must supply it
            // whenever IsUploading is true.
            if (IsUploading)
            {
                builder.AddMarkupContent(0, "<i class=\"flaticon-clock-1 h1 text-primary\"></i>\r\n    ");

                builder.OpenElement(1, "h4");
                builder.AddAttribute(2, "class", "mt-3 mb-3");
                builder.AddAttribute(3, "tabindex", "0");
                builder.AddContent(4, OverallUploadStatusMessage);
                builder.CloseElement();

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "ml-2 mr-2");
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "text-center my-3");
                builder.AddAttribute(9, "tabindex", "0");

                // The percentage chooses the detail. Null or 0 shows the file's status message, 1
                // to 99 shows bytes uploaded against the file size, and exactly 100 shows a
                // centered spinner instead of text. Values above 100 match no branch and leave the
                // line empty, while negative values fall into the bytes text.
                if (FileUploading.PercentageComplete.HasValue)
                {
                    var percentageComplete = FileUploading.PercentageComplete.Value;

                    if (percentageComplete == 100)
                    {
                        builder.OpenComponent<SpinnerAlignCenter>(10);
                        builder.AddComponentParameter(11, "IsBeingDisplayedInModal", true);
                        builder.CloseComponent();
                    }
                    else if (percentageComplete == 0)
                    {
                        builder.AddContent(12, FileUploading.UploadStatusMessage);
                    }
                    else if (percentageComplete < 100)
                    {
                        builder.AddContent(13, FileUtil.GetFileSizeDisplay(FileUploading.BytesUploaded, 1) + " of " + FileUtil.GetFileSizeDisplay(FileUploading.BrowserFile.Size, 1) + " uploaded");
                    }
                }
                else
                {
                    builder.AddContent(14, FileUploading.UploadStatusMessage);
                }

                builder.CloseElement();
                builder.CloseElement();
            }
            else if (Files.Any(f => f.IsErrored))
            {
                builder.AddMarkupContent(15, "<i class=\"flaticon-circle h1 text-primary\"></i>\r\n        ");
                builder.AddMarkupContent(16, "<h4 class=\"mt-3\" tabindex=\"0\">File upload job completed with exceptions</h4>");
            }
            else
            {
                builder.AddMarkupContent(17, "<i class=\"flaticon2-check-mark h1 text-primary\"></i>\r\n        ");
                builder.AddMarkupContent(18, "<h4 class=\"mt-3\" tabindex=\"0\">File upload job completed</h4>");
            }
        }
    }
}
