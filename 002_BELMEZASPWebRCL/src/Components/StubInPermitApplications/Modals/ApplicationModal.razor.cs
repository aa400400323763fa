/*
 * Collects a new stub-in permit application with its PDF and submits it. Open replaces
 * _application and its EditContext with fresh ones and shows the dialog. The body renders
 * InputComponent, whose reference is captured so HandleSubmit can read the chosen file from it. On
 * submit the form is validated and the file is uploaded in chunks under a newly generated Id. The
 * record is posted to stubinpermitapplication/add only if no chunk threw; then this dialog closes
 * and a separate success dialog opens.
 */
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Shared.RCL.Modals.Buttons;
using BELMEZA.SP.Shared.Utility;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals
{
    public class ApplicationModal : StubInPermitApplicationModalBase
    {
        /// <summary>
        /// Set by the reference capture in RenderModalBody, so it is null until the body has
        /// rendered once; HandleSubmit reads File from it.
        /// </summary>
        private InputComponent _inputComponent;

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            builder.AddComponentParameter(1, "Id", "stubInPermitApplicationModal");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderModalDialog);
            builder.CloseComponent();
        }

        private void RenderModalDialog(RenderTreeBuilder builder)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", ModalDialogClasses);
            builder.AddAttribute(5, "role", "document");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", ModalContentClasses);

            builder.OpenComponent<ModalHeader>(8);
            builder.AddComponentParameter(9, "Title", "Stub-in Permit Application");
            builder.CloseComponent();

            builder.OpenComponent<ModalBody>(11);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)RenderModalBody);
            builder.CloseComponent();

            // Sequence numbers 13 to 17 are used by RenderModalBody, so the footer starts at 18 to
            // keep them unique.
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "modal-footer");

            builder.OpenComponent<ModalCancelButton>(20);
            builder.CloseComponent();

            builder.OpenComponent<ModalOperationButton>(22);
            builder.AddComponentParameter(23, "IsOperationExecuting", _isSubmitting);
            builder.AddComponentParameter(24, "OperationIsExecutingMessage", "Submitting...");
            // This button and InputComponent's HandleSubmit parameter both call the same handler,
            // so either path runs the same validation and upload sequence.
            builder.AddComponentParameter(25, "OperationEventCallback", EventCallback.Factory.Create(this, HandleSubmit));
            builder.AddComponentParameter(26, "ButtonText", "Submit");
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<InputComponent>(13);
            builder.AddComponentParameter(14, "Application", _application);
            builder.AddComponentParameter(15, "EditContext", _editContext);
            builder.AddComponentParameter(16, "HandleSubmit", EventCallback.Factory.Create(this, HandleSubmit));
            builder.AddComponentReferenceCapture(17, component => _inputComponent = (InputComponent)component);
            builder.CloseComponent();
        }

        #endregion Rendering

        #region Event Handlers

        protected override void OnInitialized()
        {
            // Runs once when the component starts, using the base class's initial empty
            // application. This gives the first render a non-null EditContext before Open is ever
            // called.
            _editContext = new EditContext(_application);
        }

        protected override async Task HandleSubmit()
        {
            try
            {
                // If validation fails, nothing is sent and _isSubmitting stays false. The trailing
                // StateHasChanged still re-renders, so any validation messages appear.
                if (_editContext.Validate())
                {
                    _isSubmitting = true;

                    StateHasChanged();

                    // The file's bytes go first, in compressed chunks under the record's new Id;
                    // add then stores the record under that Id with the file.
                    _application.Id = Guid.NewGuid();
                    IBrowserFile file = _inputComponent.File;
                    // 1073741824 bytes is 1 GiB. A file over that limit makes the browser file
                    // stream throw, which ends in the catch block and the error page.
                    using var stream = file.OpenReadStream(maxAllowedSize: 1073741824);
                    byte[] buffer = new byte[FileSharedUtil.MAX_BUFFER_SIZE];
                    // offset counts the bytes already sent, and count is the size of the current
                    // read. For example, if every read fills a 100-byte buffer for a 250-byte
                    // file, chunks go at offsets 0, 100 and 200 with counts 100, 100 and 50. Only
                    // the third meets offset + count >= Size and is marked last. A zero-byte file
                    // reads 0 at once, so no chunk is posted before add.
                    for (int offset = 0, count; (count = await stream.ReadAsync(buffer)) != 0; offset += count)
                    {
                        var chunkResponse = await HttpClient.PostAsJsonAsync($"stubinpermitapplicationfile/uploadchunk/{_application.Id}", new WaterSupplyLicenseApplicationFileChunkRequest
                        {
                            FileName = file.Name,
                            FileSize = file.Size,
                            FileChunk = new() { IsFirstChunk = offset == 0, IsLastChunk = offset + count >= file.Size, Buffer = CompressionUtil.Compress(buffer), BufferByteCount = count, Offset = offset }
                        });
                        // A failing chunk throws here, so the later chunks and the add call are
                        // skipped.
                        chunkResponse.EnsureSuccessStatusCode();
                    }

                    var response = await HttpClient.PostAsJsonAsync("stubinpermitapplication/add",
                                                                 new AddStubInPermitApplicationRequest { StubInPermitApplication = _application });
                    response.EnsureSuccessStatusCode();

                    // Closes the form first, then opens the shared success dialog;
                    // spShared.showModal takes true to show and false to hide.
                    await JsRuntime.InvokeVoidAsync("spShared.showModal", "stubInPermitApplicationModal", false);

                    await JsRuntime.InvokeVoidAsync("spShared.showModal", "recordSubmittedSuccessfullyModal", true);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);

                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                // Reset on every path, and the trailing StateHasChanged returns the button to
                // "Submit".
                _isSubmitting = false;
            }

            StateHasChanged();
        }

        #endregion Event Handlers

        #region Methods and Functions

        public override async Task Open()
        {
            _isSubmitting = false;

            // Assigns a fresh application and wraps it in a new EditContext in one step. Input and
            // validation state from an earlier opening are dropped.
            _editContext = new(_application = new());

            await JsRuntime.InvokeVoidAsync("spShared.showModal", "stubInPermitApplicationModal", true);

            StateHasChanged();
        }

        #endregion Methods and Functions
    }
}
