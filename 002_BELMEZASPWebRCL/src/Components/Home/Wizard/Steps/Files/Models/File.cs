/*
 * Holds the client-side state of one file upload: its identity within the application, the browser
 * file, a chunk buffer with counters for sending it in pieces, and progress and error information.
 * The status message and progress bar classes are computed from the other properties. Any bad
 * request response or exception marks the upload as errored, which takes precedence in both.
 */
using BELMEZA.SP.Shared.Models.Api.Validation;
using BELMEZA.SP.Shared.Utility;
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;

public class File
{
    private string _uploadStatusMessage;

    public Guid ApplicationId { get; set; }

    public Guid ApplicationFileTypeValueId { get; set; }

    /// <summary>
    /// Generated once per instance and only settable inside the class, so it identifies this upload
    /// on the client before any server identity exists.
    /// </summary>
    public Guid TemporaryFileId { get; private set; } = Guid.NewGuid();

    public ICollection<IBrowserFile> PendingFileUploads { get; set; }

    public IBrowserFile BrowserFile { get; set; }

    public FileUploadStatusEnum UploadStatus { get; set; }

    /// <summary>
    /// An errored upload always reports "Exceptions" whatever UploadStatus says. Otherwise, any
    /// status not listed, including the default value, reads as "Pending".
    /// </summary>
    public string UploadStatusMessage
    {
        get
        {
            if (IsErrored)
            {
                _uploadStatusMessage = "Exceptions";
            }
            else
            {
                switch (UploadStatus)
                {
                    case FileUploadStatusEnum.Working: _uploadStatusMessage = "Working..."; break;
                    case FileUploadStatusEnum.Finishing: _uploadStatusMessage = "Finishing..."; break;
                    case FileUploadStatusEnum.Retrying: _uploadStatusMessage = "Hold on, wrapping up a couple of remaining things..."; break;
                    case FileUploadStatusEnum.Complete: _uploadStatusMessage = "Complete"; break;
                    default: _uploadStatusMessage = "Pending"; break;
                }
            }

            return _uploadStatusMessage;
        }
    }

    /// <summary>
    /// Starts true so the first chunk sent can be told apart from the ones after it.
    /// </summary>
    public bool IsFirstChunk { get; set; } = true;

    public bool IsLastChunk { get; set; }

    /// <summary>
    /// Allocated at full size when the instance is created. BufferByteCount tells how much of it
    /// holds data.
    /// </summary>
    public byte[] Buffer { get; set; } = new byte[FileSharedUtil.MAX_BUFFER_SIZE];

    public int BufferByteCount { get; set; }

    public int BytesUploaded { get; set; }

    public int Offset { get; set; }

    /// <summary>
    /// Errors give the danger class. A known percentage below 100 gives warning, and 100 or above
    /// gives success. A null percentage gives the plain class, so 40 yields warning and null yields
    /// "progress-bar".
    /// </summary>
    public string ProgressBarClasses
    {
        get
        {
            if (IsErrored)
            {
                return "progress-bar bg-danger";
            }

            if (PercentageComplete.HasValue)
            {
                if (PercentageComplete.Value < 100)
                {
                    return "progress-bar bg-warning";
                }
                else
                {
                    return "progress-bar bg-success";
                }
            }

            return "progress-bar";
        }
    }

    public int? PercentageComplete { get; set; }

    /// <summary>
    /// True as soon as either a bad request response or an exception is recorded, and it feeds both
    /// the status message and the bar classes.
    /// </summary>
    public bool IsErrored => BadRequestResponse is not null || UploadException is not null;

    public BadRequestResponse BadRequestResponse { get; set; }

    public Exception UploadException { get; set; }
}
