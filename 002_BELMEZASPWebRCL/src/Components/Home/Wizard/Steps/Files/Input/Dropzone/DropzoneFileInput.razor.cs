/*
 * Provides a drag-and-drop and click-to-browse file picker for one application file type. After
 * the first render, a JavaScript dropzone is bound to the outer div and to a hidden InputFile.
 * Clicking the div opens that input's browse dialog through JavaScript. When files are chosen,
 * OnChange validates the whole selection against the already uploaded files. Only if every file
 * passes are the files buffered and handed to the parent through HandleFilesAddedToDropzone;
 * otherwise the issues are shown inline. When IsFileLimitMet is true, both the click and change
 * handlers return early and a limit message replaces the instructions. Disposal tears down the
 * JavaScript dropzone instance.
 */
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.File;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Dropzone;
public class DropzoneFileInput : ComponentBase, IAsyncDisposable
{
    [Inject]
    private ILogger<DropzoneFileInput> _logger { get; set; } = null!;

    [Inject]
    private NavigationManager _navigation { get; set; } = null!;

    [Inject]
    private IJSRuntime _jsRuntime { get; set; } = null!;

    [Parameter]
    public ICollection<WaterSupplyLicenseApplicationFile> UploadedApplicationFiles { get; set; } = new List<WaterSupplyLicenseApplicationFile>();

    /// <summary>
    /// When true, clicks and file changes are ignored, the dz-clickable class and pointer are
    /// removed, and the limit message is shown instead of the upload hints.
    /// </summary>
    [Parameter]
    public bool IsFileLimitMet { get; set; }

    /// <summary>
    /// Selects which InputFile branch renders. The two branches differ only in the multiple
    /// attribute and their sequence numbers.
    /// </summary>
    [Parameter]
    public bool IsMultipleFileUploadsAllowed { get; set; }

    [Parameter]
    public Guid ApplicationId { get; set; }

    [Parameter]
    public WaterSupplyLicenseApplicationFileType ApplicationFileType { get; set; }

    /// <summary>
    /// Called only when the whole selection is valid, and it receives buffered copies rather than
    /// the raw browser files.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyList<IBrowserFile>> HandleFilesAddedToDropzone { get; set; }

    /// <summary>
    /// Set once to a value from 1 to 9999. It serves both as the InputFile id and as the key
    /// sp.openInputFileBrowseDialog receives to find that input.
    /// </summary>
    private int _inputFileId;
    private ElementReference _dropZoneElement;
    private InputFile _inputFile = null!;
    /// <summary>
    /// Stays null if JavaScript initialization fails, which is why DisposeAsync checks for null.
    /// </summary>
    private IJSObjectReference _dropZoneInstance = null!;
    /// <summary>
    /// Null until the first selection and cleared each time the browse dialog is opened. The issue
    /// list renders only when it is non-null and not all files are valid.
    /// </summary>
    private InputFileCollectionValidationResult _inputFileCollectionValidationResult = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenFileBrowseDialog));
        builder.AddAttribute(3, "class", IsFileLimitMet ? "dropzone dropzone-default" : "dropzone dropzone-default dz-clickable");
        builder.AddAttribute(4, "style", IsFileLimitMet ? "cursor:default;" : "");
        // Captured during rendering and passed to sp.initializeDropzone after the first render.
        builder.AddElementReferenceCapture(5, element => _dropZoneElement = element);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "dropzone-msg dz-message needsclick");
        if (IsFileLimitMet)
        {
            builder.AddMarkupContent(8, "<i class=\"h1 flaticon2-information icon-xs\"></i>\r\n                ");
            builder.AddMarkupContent(9, "<h3 tabindex=\"0\" class=\"dropzone-msg-title mt-2\">The file limit has been met.</h3>");
        }
        else
        {
            builder.AddMarkupContent(10, "<i class=\"h1 flaticon-upload icon-xs\"></i>\r\n                ");
            builder.AddMarkupContent(11, "<h3 tabindex=\"0\" class=\"dropzone-msg-title mt-2\">Drop files here or click <span class=\"text-decoration-underline\">here</span> to browse for files.</h3>\r\n                ");
            builder.OpenElement(12, "h5");
            builder.AddAttribute(13, "tabindex", "0");
            builder.AddContent(14, "Allowed file types: PDF, XLSX.");
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n                ");
            builder.OpenElement(16, "h5");
            builder.AddAttribute(17, "tabindex", "0");
            builder.AddContent(18, "Maximum file size: 1 GB.");
            builder.CloseElement();
        }
        builder.CloseElement();

        // A fully valid result renders nothing, so the issue block appears only after a rejected
        // selection.
        if (_inputFileCollectionValidationResult is not null && !_inputFileCollectionValidationResult.IsAllInputFilesAreValid)
        {
            builder.OpenComponent<InputFileCollectionValidationResultDisplay>(19);
            builder.AddComponentParameter(20, "InputFileCollectionValidationResult", _inputFileCollectionValidationResult);
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (IsMultipleFileUploadsAllowed)
        {
            builder.OpenComponent<InputFile>(21);
            builder.AddComponentParameter(22, "id", _inputFileId);
            builder.AddComponentParameter(23, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnChange));
            builder.AddComponentParameter(24, "accept", ".pdf, .xlsx");
            builder.AddComponentParameter(25, "class", "dz-hidden-input");
            builder.AddComponentParameter(26, "tabindex", "-1");
            builder.AddComponentParameter(27, "style", "visibility: hidden; position: absolute; top: 0px; left: 0px; height: 0px; width: 0px;");
            builder.AddComponentParameter(28, "aria-label", "Files");
            builder.AddComponentParameter(29, "multiple", true);
            // Both branches capture into the same field, so _inputFile.Element refers to whichever
            // input was rendered.
            builder.AddComponentReferenceCapture(30, component => _inputFile = (InputFile)component);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<InputFile>(31);
            builder.AddComponentParameter(32, "id", _inputFileId);
            builder.AddComponentParameter(33, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnChange));
            builder.AddComponentParameter(34, "accept", ".pdf, .xlsx");
            builder.AddComponentParameter(35, "class", "dz-hidden-input");
            builder.AddComponentParameter(36, "tabindex", "-1");
            builder.AddComponentParameter(37, "style", "visibility: hidden; position: absolute; top: 0px; left: 0px; height: 0px; width: 0px;");
            builder.AddComponentParameter(38, "aria-label", "Files");
            builder.AddComponentReferenceCapture(39, component => _inputFile = (InputFile)component);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // Picked per component instance, so the id is fixed for that instance's lifetime and
        // re-renders keep pointing at the same element.
        _inputFileId = new Random().Next(1, 10000);
    }

    #region Dropzone Setup
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render, because the element references captured above are filled
        // in only after rendering has happened.
        if (firstRender)
        {
            try
            {
                _dropZoneInstance = await _jsRuntime.InvokeAsync<IJSObjectReference>("sp.initializeDropzone", _dropZoneElement, _inputFile.Element);
            }
            catch (Exception ex)
            {
                // Any failure to set up the dropzone is logged and followed by a full page load of
                // /error, leaving _dropZoneInstance null.
                _logger.LogError(ex, ex.Message);
                _navigation.NavigateTo("/error", forceLoad: true);
            }
        }
    }

    private async Task OpenFileBrowseDialog()
    {
        if (IsFileLimitMet)
        {
            return;
        }

        // Clears the previous issues before the dialog opens. The re-render that follows this
        // handler then removes the stale list.
        _inputFileCollectionValidationResult = null;

        await _jsRuntime.InvokeVoidAsync("sp.openInputFileBrowseDialog", _inputFileId);
    }
    #endregion

    /// <summary>
    /// For example, choosing 12 files yields the message "No more than 10 files may be chosen at
    /// once; 12 were chosen.", and the callback is not invoked. Choosing 3 files, one of them
    /// invalid, also skips the callback and lists the invalid file.
    /// </summary>
    private async Task OnChange(InputFileChangeEventArgs e)
    {
        if (IsFileLimitMet)
        {
            return;
        }

        // GetMultipleFiles(10) throws if more than 10 files are chosen, so such a selection is
        // reported in place instead, and none of it proceeds.
        _inputFileCollectionValidationResult = e.FileCount > 10
            ? new() { ValidationMessages = { $"No more than 10 files may be chosen at once; {e.FileCount} were chosen." } }
            : WaterSupplyLicenseFileClientUtil.ValidateBrowserFiles(UploadedApplicationFiles, ApplicationId, ApplicationFileType, e.GetMultipleFiles(10));

        // Only proceed (i.e. add input files to the Dropzone file user interface) if all files are valid. An invalid file means none of the files should proceed.
        if (_inputFileCollectionValidationResult.IsAllInputFilesAreValid)
        {
            // GetMultipleFiles is called again with the same limit, so the callback gets the same
            // set that was just validated, read into memory for the upload on Save or Submit.
            await HandleFilesAddedToDropzone.InvokeAsync(await BufferedBrowserFile.Read(e.GetMultipleFiles(10)));
        }

        // Re-renders so the issue list reflects the result just computed, whether it is a new
        // failure or an all-valid result that hides it.
        StateHasChanged();
    }

    /// <summary>
    /// Asks the JavaScript instance to dispose itself before releasing the object reference. Both
    /// steps are skipped if initialization never produced an instance.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (_dropZoneInstance is not null)
        {
            await _dropZoneInstance.InvokeVoidAsync("dispose");
            await _dropZoneInstance.DisposeAsync();
        }
    }
}
