/*
 * Uploads a list of browser-selected files to the API one at a time, in compressed chunks, inside
 * a modal dialog. Open shows the dialog, resets its state, keeps the caller's list and awaits
 * UploadFile for each file, stopping early when the connection drops or the user cancels.
 * UploadFile reads each file into its own buffer and posts each chunk through UploadFileChunk. It
 * also writes progress and status onto the shared File objects that the status displays render.
 * JavaScript reports network changes through OnConnectionStatusChanged, which sets the fields that
 * both loops poll. The completion callback runs only when no file recorded an upload exception.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BELMEZA.SP.Shared.Utility;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;
using BELMEZA.SP.Shared.Client;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Response;
using System.Net;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using Microsoft.JSInterop;
using Microsoft.Extensions.Logging;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using File = BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models.File;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;

public partial class ApplicationUploadFileModal : WaterSupplyLicenseApplicationModalBase, IAsyncDisposable
{
    /// <summary>
    /// The last state reported by JavaScript; it is assumed online until told otherwise.
    /// </summary>
    private bool _isOnline = true;
    /// <summary>
    /// Set when the connection drops and cleared only by ResetModal, so the interrupted alert stays
    /// up after the connection returns, until the next Open.
    /// </summary>
    private bool _isConnectionInterrupted;
    /// <summary>
    /// After Open this is the caller's own list, not a copy, so progress written to its items is
    /// visible to whoever holds it.
    /// </summary>
    private List<File> _files = new();
    private string? _overallUploadStatusMessage;
    /// <summary>
    /// The file now being uploaded. It is null before the first file starts, which the body shows
    /// as a spinner, and it is where UploadFile records an exception.
    /// </summary>
    private File? _fileUploading;
    private bool _isUploading;
    /// <summary>
    /// Set by the Cancel button and polled between files in Open and between chunks in UploadFile.
    /// </summary>
    private bool _isUploadCancelled;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationUploadFileModal");
        __builder.AddComponentParameter(2, "IsStatic", true);
        __builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "div");
            __builder2.AddAttribute(5, "class", ModalDialogClasses);
            __builder2.AddAttribute(6, "role", "document");
            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", ModalContentClasses);
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(9);
            __builder2.AddAttribute(10, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // While offline or after an interruption the body shows only the alert; the return
                // skips the status display and the job list.
                if (!_isOnline || _isConnectionInterrupted)
                {
                    __builder3.OpenElement(11, "div");
                    __builder3.AddAttribute(12, "class", "mb-4");
                    __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload.ConnectionInterruptedAlert>(13);
                    __builder3.AddComponentParameter(14, "IsConnectionInterrupted", _isConnectionInterrupted);
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    return;
                }

                __builder3.OpenElement(15, "div");
                __builder3.AddAttribute(16, "class", "text-center mb-1 mt-3");
                if (_fileUploading == null)
                {
                    __builder3.OpenComponent<SpinnerAlignCenter>(17);
                    __builder3.AddComponentParameter(18, "IsBeingDisplayedInModal", true);
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(19, "div");
                    __builder3.AddAttribute(20, "class", "mb-1");
                    __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload.FileUploadStatusDisplay>(21);
                    __builder3.AddComponentParameter(22, "IsUploading", _isUploading);
                    __builder3.AddComponentParameter(23, "OverallUploadStatusMessage", _overallUploadStatusMessage);
                    __builder3.AddComponentParameter(24, "FileUploading", _fileUploading);
                    __builder3.AddComponentParameter(25, "Files", _files);
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();

                // The per-file job list appears once Open has assigned a non-empty list.
                if (_files.Any())
                {
                    __builder3.OpenElement(26, "div");
                    __builder3.AddAttribute(27, "class", "mt-2");
                    __builder3.AddMarkupContent(28, "<hr>\r\n                            ");
                    __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload.FileUploadJobStatusDisplay>(29);
                    __builder3.AddComponentParameter(30, "Files", _files);
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(31, "\r\n            ");
            __builder2.OpenElement(32, "div");
            __builder2.AddAttribute(33, "class", "modal-footer");
            // During a run the footer offers Cancel in place of Close.
            if (_isUploading)
            {
                __builder2.OpenElement(34, "button");
                __builder2.AddAttribute(35, "type", "button");
                __builder2.AddAttribute(36, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleCancelUpload));
                __builder2.AddAttribute(37, "class", "btn btn-secondary font-weight-bold");
                __builder2.AddAttribute(38, "data-bs-dismiss", "modal");
                // Cancel is disabled once the current file reports 100 percent or a cancel is
                // already pending, because the loops only see the flag between chunks.
                __builder2.AddAttribute(39, "disabled", _fileUploading?.PercentageComplete == 100 || _isUploadCancelled);
                __builder2.AddContent(40, _isUploadCancelled ? "Canceling..." : "Cancel");
                __builder2.CloseElement();
            }
            else
            {
                __builder2.OpenElement(41, "button");
                __builder2.AddAttribute(42, "type", "button");
                __builder2.AddAttribute(43, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HandleCloseModal("waterSupplyLicenseApplicationUploadFileModal")));
                __builder2.AddAttribute(44, "class", "btn btn-secondary font-weight-bold mt-5");
                __builder2.AddMarkupContent(45, "\r\n                        Close\r\n                    ");
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
    }

    [Parameter]
    public EventCallback HandleUploadFilesComplete { get; set; }

    /// <summary>
    /// Called from JavaScript under the identifier Connection.StatusChanged. It acts only on a
    /// change, so repeated reports of the same state cause no re-render. Going offline marks the
    /// run interrupted, while coming back online updates only _isOnline.
    /// </summary>
    [JSInvokable("Connection.StatusChanged")]
    public void OnConnectionStatusChanged(bool isOnline)
    {
        if (_isOnline != isOnline)
        {
            _isOnline = isOnline;

            if (!_isOnline)
            {
                Logger.LogWarning("Network connection lost!");

                _isConnectionInterrupted = true;
            }

            StateHasChanged();
        }
    }

    /// <summary>
    /// Shows the dialog first, then returns at once when offline so that the offline alert is what
    /// the user sees; in that case the previous run's state is left as it was.
    /// </summary>
    public async Task Open(List<File> files)
    {
        try
        {
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationUploadFileModal", true);

            if (!_isOnline)
            {
                return;
            }

            // Clears the previous run's flags, including any interruption or cancel, before the
            // new list is taken.
            ResetModal();

            _files = files;

            foreach (var file in _files)
            {
                // Checked before each file, so a cancel or a drop stops the remaining files
                // without starting them.
                if (_isConnectionInterrupted || _isUploadCancelled)
                {
                    break;
                }

                await UploadFile(file);
            }

            // A run stopped by cancel or lost connection records no exception, so it also reaches
            // the callback; a failed chunk or a 400 does not.
            if (!_files.Where(f => f.UploadException is not null).Any())
            {
                await HandleUploadFilesComplete.InvokeAsync();
            }
        }
        catch (Exception error)
        {
            Logger.LogError(error, error.Message);

            // After an interruption the error is only logged and the dialog keeps showing the
            // alert instead of navigating away.
            if (_isConnectionInterrupted)
            {
                return;
            }

            Navigation.NavigateTo("/error", true);
        }
        finally
        {
            // Cleared in finally so the footer switches back to Close on every exit path.
            _isUploading = false;

            StateHasChanged();
        }
    }

    private async Task UploadFile(File file)
    {
        try
        {
            // Marks this file as current and restarts its percentage and status before the first
            // read, then renders so the display switches to it.
            _isUploading = true;
            _fileUploading = file;
            _overallUploadStatusMessage = "Uploading \"" + file.BrowserFile.Name + "\"";
            file.PercentageComplete = 0;
            file.UploadStatus = FileUploadStatusEnum.Working;

            StateHasChanged();

            Logger.LogInformation(_overallUploadStatusMessage);

            // OpenReadStream throws when the file is larger than maxAllowedSize bytes; that lands
            // in the catch below and is recorded on the file.
            using var readStream = file.BrowserFile.OpenReadStream(maxAllowedSize: 1073741824);

            // Each pass reads up to the buffer's length into file.Buffer and keeps the count; a
            // read of 0 ends the loop at the end of the stream.
            while ((file.BufferByteCount = await readStream.ReadAsync(file.Buffer)) != 0)
            {
                // Catch whether or not there is, for example, a mobile device that lost network
                // connectivity during an upload. In such an event... de-bounce here, and bail out
                if (_isConnectionInterrupted || _isUploadCancelled)
                {
                    break;
                }

                // Decided before Offset advances. For a 2,500-byte file and a 1,000-byte buffer,
                // reads at 0, 1,000 and 2,000 return 1,000, 1,000 and 500 bytes, and only 500 +
                // 2,000 >= 2,500 marks the third chunk as last.
                file.IsLastChunk = file.BufferByteCount + file.Offset >= file.BrowserFile.Size;

                // The chunk carries its start offset, taken before the advance below, along with
                // the count of valid bytes in the buffer.
                FileChunk fileChunk = new()
                {
                    IsFirstChunk = file.IsFirstChunk,
                    IsLastChunk = file.IsLastChunk,
                    Buffer = CompressionUtil.Compress(file.Buffer),
                    BufferByteCount = file.BufferByteCount,
                    Offset = file.Offset
                };

                // Offset now points past this chunk and goes to UploadFileChunk as the uploaded
                // byte count for the percentage.
                file.Offset += file.BufferByteCount;
                file.BytesUploaded = file.Offset;

                // Status becomes Finishing before the last chunk is posted, so the display shows
                // it during that final request.
                if (file.Offset >= file.BrowserFile.Size)
                {
                    Logger.LogInformation("Upload of \"" + file.BrowserFile.Name + "\" is finishing...");

                    file.UploadStatus = FileUploadStatusEnum.Finishing;

                    StateHasChanged();
                }

                // An error thrown here ends the loop and reaches the catch, leaving the file's
                // status where it was.
                await UploadFileChunk(file, fileChunk, file.Offset);

                // Cleared only after the first chunk has been posted, so only that chunk goes out
                // with the file's first-chunk flag.
                file.IsFirstChunk = false;

                if (file.IsLastChunk)
                {
                    file.UploadStatus = FileUploadStatusEnum.Complete;
                }

                file.PendingFileUploads.Remove(file.BrowserFile);

                StateHasChanged();
            }
        }
        catch (Exception error)
        {
            Logger.LogError(error, error.Message);

            // An interruption is not recorded as a file error, so Open does not treat it as a
            // failed file.
            if (_isConnectionInterrupted)
            {
                return;
            }

            // The exception is recorded on the current file instead of being rethrown, so Open's
            // check skips the completion callback while the file list stays on screen.
            _fileUploading!.UploadException = error;
        }
    }

    /// <summary>
    /// Sends one chunk. A 400 carries the API's validation errors, which the file shows; it then
    /// throws like any other failure, so the loop stops and Open skips the complete callback.
    /// </summary>
    private async Task UploadFileChunk(File file, FileChunk fileChunk, int offset)
    {
        // The route names the application, the file type value and a temporary file id; each chunk
        // also repeats the file's name and total size.
        var response = await HttpClient.PostAsJsonAsync($"watersupplylicenseapplicationfile/uploadchunk/{file.ApplicationId}/{file.ApplicationFileTypeValueId}/{file.TemporaryFileId}",
            new WaterSupplyLicenseApplicationFileChunkRequest { FileName = file.BrowserFile.Name, FileSize = file.BrowserFile.Size, FileChunk = fileChunk });

        if (response.StatusCode == HttpStatusCode.BadRequest)
        {
            // The body is read before EnsureSuccessStatusCode so the validation errors are kept on
            // the file when it throws.
            file.BadRequestResponse = (await response.Content.ReadFromJsonAsync<UploadWaterSupplyLicenseApplicationFileChunkResponse>())?.BadRequestResponse;
        }

        response.EnsureSuccessStatusCode();

        // Reached only on success, so a failed chunk leaves the previous percentage in place.
        file.PercentageComplete = CalculateFileUploadPercentageComplete(file.BrowserFile.Size, offset);
    }

    /// <summary>
    /// Restores every field to its initial value; Open calls it before each run.
    /// </summary>
    protected override void ResetModal()
    {
        _isOnline = true;
        _isConnectionInterrupted = false;
        _files = new();
        _overallUploadStatusMessage = null;
        _fileUploading = null;
        _isUploading = false;
        _isUploadCancelled = false;
    }

    /// <summary>
    /// Divides as decimals and rounds the result. For example, 500 of 2,000 bytes gives 0.25 * 100
    /// = 25. decimal.Round uses banker's rounding, so 12.5 becomes 12, and a failed parse leaves 0.
    /// </summary>
    private int CalculateFileUploadPercentageComplete(long fileSizeInBytes, int bytesUploaded)
    {
        var percentageComplete = 0;

        if (decimal.TryParse(fileSizeInBytes.ToString(), out decimal dFileSizeInBytes))
        {
            if (decimal.TryParse(bytesUploaded.ToString(), out decimal dBytesUploaded))
            {
                var percentage = (dBytesUploaded / dFileSizeInBytes) * 100;
                percentage = decimal.Round(percentage);

                if (int.TryParse(percentage.ToString(), out int roundedPercentage))
                {
                    percentageComplete = roundedPercentage;
                }
            }
        }

        return percentageComplete;
    }

    /// <summary>
    /// Hides the dialog first, then sets the flag; the loops see it only at their next check, so a
    /// chunk that is already being posted still completes.
    /// </summary>
    private async void HandleCancelUpload()
    {
        try
        {
            Logger.LogInformation("Upload cancelled by user.");

            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationUploadFileModal", false);

            _isUploadCancelled = true;
        }
        catch (Exception error)
        {
            Logger.LogError(error, error.Message);

            Navigation.NavigateTo("/error", true);
        }
    }

    /// <summary>
    /// Calls the JavaScript Connection.Dispose function when the component is disposed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await JsRuntime.InvokeVoidAsync("Connection.Dispose");
    }
}
