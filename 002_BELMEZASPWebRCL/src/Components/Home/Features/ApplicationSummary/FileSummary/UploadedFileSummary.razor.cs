/*
 * Shows one uploaded application file as a Bootstrap row definition list: a file name link, upload
 * time, size, an optional status and a messages link. The size text is computed when parameters
 * are set and cached in a field, so renders caused by clicks reuse it instead of calling FileUtil
 * again. Neither link opens anything itself; each hands the whole file record to the parent
 * through its EventCallback parameter, and the parent decides what happens.
 */
using BELMEZA.SP.Shared.Client.Utility;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.FileSummary;

public class UploadedFileSummary : ComponentBase
{
    #region Injects

    [Inject] private NavigationManager _navigation { get; set; }
    [Inject] private ILogger<UploadedFileSummary> _logger { get; set; }

    #endregion
    #region Parameters

    [Parameter] public BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile ApplicationFile { get; set; }
    [Parameter] public EventCallback<BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
    [Parameter] public EventCallback<BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

    #endregion

    #region Fields

    /// <summary>
    /// Holds the text returned by FileUtil.GetFileSizeDisplay for one decimal place, and stays null
    /// until OnParametersSet first runs.
    /// </summary>
    private string _fileSizeDisplay;

    #endregion

    #region Initialization

    /// <summary>
    /// The size text is worked out from each ApplicationFile passed in, so a reused instance shows
    /// its new file's size. ApplicationFile must be set before this runs, or the call throws.
    /// </summary>
    protected override void OnParametersSet()
    {
        _fileSizeDisplay = FileUtil.GetFileSizeDisplay(
            ApplicationFile.FileSizeInBytes
            , numDecimalPlaces: 1
        );
    }

    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "dl");
        builder.AddAttribute(1, "class", "row mb-n1");

        // File name link that opens the download modal
        builder.OpenElement(2, "dt");
        builder.AddAttribute(3, "class", "col-sm-12");
        builder.OpenElement(4, "a");
        // The javascript:; href keeps the anchor styled and focusable as a link, while a click
        // only runs the onclick callback and never navigates.
        builder.AddAttribute(5, "href", "javascript:;");
        builder.AddAttribute(6, "class", "text-body text-decoration-underline");
        // The lambda reads ApplicationFile when clicked, not when built, so it passes whatever
        // file the parent last supplied; with this as receiver, the component re-renders after the
        // parent's handler finishes.
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(
            this, () => HandleOpenDownloadApplicationFileModal.InvokeAsync(ApplicationFile)));
        builder.AddContent(8, ApplicationFile.FilenameAndExtension);
        builder.CloseElement();
        builder.CloseElement();
        // These markup strings of line breaks and spaces reproduce the whitespace between elements
        // of the Razor template, so the rendered HTML spacing matches it.
        builder.AddMarkupContent(9, "\r\n\r\n    ");

        // Upload date
        builder.OpenElement(10, "dt");
        builder.AddAttribute(11, "class", "col-sm-4");
        builder.AddContent(12, "Date Uploaded");
        builder.CloseElement();
        builder.AddMarkupContent(13, "\r\n    ");
        builder.OpenElement(14, "dd");
        builder.AddAttribute(15, "class", "col-sm-8");
        // The custom format prints the hour without a leading zero plus an AM or PM designator;
        // because no culture is passed, the date separator and designator follow the current
        // culture.
        builder.AddContent(16, ApplicationFile.DateUploaded.ToString("MM/dd/yyyy h:mm tt"));
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n\r\n    ");

        // File size
        builder.OpenElement(18, "dt");
        builder.AddAttribute(19, "class", "col-sm-4");
        builder.AddContent(20, "File Size");
        builder.CloseElement();
        builder.AddMarkupContent(21, "\r\n    ");
        builder.OpenElement(22, "dd");
        builder.AddAttribute(23, "class", "col-sm-8");
        builder.AddContent(24, _fileSizeDisplay);
        builder.CloseElement();

        // Status, only when one is set
        if (ApplicationFile.CurrentWaterSupplyLicenseApplicationFileStatusValue != null)
        {
            // This block exists only when a status is set; its sequence numbers 25 to 31 are used
            // nowhere else, so Blazor can add or drop it between renders without disturbing the
            // rows around it.
            builder.OpenElement(25, "dt");
            builder.AddAttribute(26, "class", "col-sm-4");
            builder.AddContent(27, "Status");
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n        ");
            builder.OpenElement(29, "dd");
            builder.AddAttribute(30, "class", "col-sm-8");
            builder.AddContent(31, ApplicationFile.CurrentWaterSupplyLicenseApplicationFileStatusValue);
            builder.CloseElement();
        }

        // Messages link that opens the file messages modal
        builder.OpenElement(32, "dt");
        builder.AddAttribute(33, "class", "col-sm-4");
        builder.OpenElement(34, "a");
        builder.AddAttribute(35, "href", "javascript:;");
        builder.AddAttribute(36, "class", "text-body text-decoration-underline");
        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(
            this, () => HandleOpenApplicationFileMessagesModal.InvokeAsync(ApplicationFile)));
        builder.AddContent(38, "Messages");
        builder.CloseElement();
        builder.CloseElement();
        // The empty col-sm-8 cell fills the rest of the row beside the Messages link, keeping the
        // twelve-column grid aligned.
        builder.AddMarkupContent(39, "\r\n    <dd class=\"col-sm-8\"></dd>");

        builder.CloseElement();
    }

    #endregion
}
