/*
 * Dialog that fetches and offers a download link for one application file. Open sets the file,
 * clears any earlier link, marks retrieval as running and shows the dialog through JavaScript. It
 * then re-renders so the wait view appears, posts the file name to the API and stores the returned
 * link. BuildRenderTree chooses among four views from the three fields: a bare spinner, the wait
 * view with a Cancel button, a not-found message, or the link itself. A failed request is logged
 * and replaced by a full reload of /error.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.Extensions.Logging;
using BELMEZA.SP.Web.RCL._Base;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.LoadingIndicator;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.Interfaces;
using System.Threading.Tasks;
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals
{
    public class DownloadApplicationFileModal : PortalModalBase
    {
        /// <summary>
        /// Null until Open assigns a file. While it is null, the title is hidden.
        /// </summary>
        private IFile _applicationFile;
        /// <summary>
        /// True from the start of Open until its request finishes or fails. It is checked before
        /// the other fields when the body view is chosen.
        /// </summary>
        private bool _retrievingFileDownloadUrl;
        /// <summary>
        /// Link returned by the API. When retrieval has ended, a null or empty value selects the
        /// not-found message.
        /// </summary>
        private string _fileDownloadUrl;


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            builder.AddComponentParameter(1, "Id", "downloadApplicationFileModal");
            // Stacks the dialog above page elements that have a lower z-index.
            builder.AddComponentParameter(2, "Style", "z-index:1060;");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenElement(4, "div");
                dialogBuilder.AddAttribute(5, "class", ModalDialogClasses);
                dialogBuilder.AddAttribute(6, "role", "document");

                dialogBuilder.OpenElement(7, "div");
                dialogBuilder.AddAttribute(8, "class", ModalContentClasses);

                dialogBuilder.OpenElement(9, "div");
                dialogBuilder.AddAttribute(10, "class", "modal-header");
                if (_applicationFile != null)
                {
                    dialogBuilder.AddMarkupContent(11, "<h5 class=\"modal-title\" tabindex=\"0\">File Download</h5>");
                }
                dialogBuilder.OpenElement(12, "button");
                dialogBuilder.AddAttribute(13, "type", "button");
                dialogBuilder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("downloadApplicationFileModal")));
                dialogBuilder.AddAttribute(15, "class", "close");
                dialogBuilder.AddAttribute(16, "aria-label", "Close modal window");
                dialogBuilder.AddAttribute(17, "tabindex", "0");
                dialogBuilder.AddMarkupContent(18, "<i class=\"ki ki-close\"></i>");
                dialogBuilder.CloseElement();
                dialogBuilder.CloseElement();

                dialogBuilder.OpenComponent<ModalBody>(20);
                dialogBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(bodyBuilder =>
                {
                    bodyBuilder.OpenElement(22, "p");
                    bodyBuilder.OpenElement(23, "div");
                    bodyBuilder.AddAttribute(24, "class", "text-center");

                    // Retrieval is tested first, so a new Open hides the previous file's link or
                    // message until the new answer arrives.
                    if (_retrievingFileDownloadUrl)
                    {
                        bodyBuilder.AddMarkupContent(25, "<i class=\"flaticon-clock-1 h1 text-primary\"></i>");
                        bodyBuilder.AddMarkupContent(26, "<h4 class=\"mt-7\" tabindex=\"0\">Please wait while we retrieve a link for your download...</h4>");
                        bodyBuilder.OpenComponent<DownloadFileModalSpinner>(27);
                        bodyBuilder.CloseComponent();
                        bodyBuilder.OpenElement(28, "button");
                        bodyBuilder.AddAttribute(29, "type", "button");
                        bodyBuilder.AddAttribute(30, "class", "btn btn-primary font-weight-bold");
                        bodyBuilder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("downloadApplicationFileModal")));
                        bodyBuilder.AddContent(32, "Cancel");
                        bodyBuilder.CloseElement();
                    }
                    else
                    {
                        bodyBuilder.OpenElement(33, "div");
                        bodyBuilder.AddAttribute(34, "class", "mb-3");
                        // With no file and no retrieval running, for example before any Open, the
                        // body shows only a spinner.
                        if (_applicationFile == null)
                        {
                            bodyBuilder.OpenElement(35, "div");
                            bodyBuilder.AddAttribute(36, "class", "mt-3");
                            bodyBuilder.OpenComponent<DownloadFileModalSpinner>(37);
                            bodyBuilder.CloseComponent();
                            bodyBuilder.CloseElement();
                        }
                        else if (string.IsNullOrEmpty(_fileDownloadUrl))
                        {
                            bodyBuilder.AddMarkupContent(38, "<i class=\"flaticon2-information h1 text-primary\"></i>");
                            bodyBuilder.AddMarkupContent(39, "<h4 class=\"mt-7\" tabindex=\"0\">Sorry, this file was not found on the server.  To fix the issue try deleting the file from the display and then re-uploading it.</h4>");
                        }
                        else
                        {
                            bodyBuilder.AddMarkupContent(40, "<h4 class=\"mb-3\" tabindex=\"0\">Use the link below to download your file.</h4>");
                            bodyBuilder.OpenElement(41, "a");
                            bodyBuilder.AddAttribute(42, "href", _fileDownloadUrl);
                            // The standard download attribute asks the browser to save the linked
                            // resource rather than navigate to it. The link text is the file's
                            // FilenameAndExtension.
                            bodyBuilder.AddAttribute(43, "download");
                            bodyBuilder.OpenElement(44, "h4");
                            bodyBuilder.AddAttribute(45, "class", "text-body text-decoration-underline");
                            bodyBuilder.AddContent(46, _applicationFile.FilenameAndExtension);
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                        }
                        bodyBuilder.CloseElement();

                        bodyBuilder.OpenElement(48, "button");
                        bodyBuilder.AddAttribute(49, "type", "button");
                        bodyBuilder.AddAttribute(50, "class", "btn btn-primary font-weight-bold mt-5");
                        bodyBuilder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("downloadApplicationFileModal")));
                        bodyBuilder.AddContent(52, "Close");
                        bodyBuilder.CloseElement();
                    }

                    bodyBuilder.CloseElement();
                    bodyBuilder.CloseElement();
                }));
                dialogBuilder.CloseComponent();

                dialogBuilder.CloseElement();
                dialogBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }


        public async Task Open(IFile applicationFile)
        {
            try
            {
                // The fields are reset before the dialog is shown, so the first render after
                // showing is the wait view and not the previous file's result.
                _applicationFile = applicationFile;
                _fileDownloadUrl = null;
                _retrievingFileDownloadUrl = true;


                await JsRuntime.InvokeVoidAsync("spShared.showModal", "downloadApplicationFileModal", true);
                // This render happens before the HTTP call, so the wait view is visible while the
                // request runs.
                StateHasChanged();


                Logger.LogInformation($"Retrieving the application file download url for '{applicationFile.Filename}'...");

                // The API answers "" when it does not hold the file, which shows not-found.
                var response = await HttpClient.PostAsJsonAsync("watersupplylicenseapplicationfile/getdownloadurl", new GetWaterSupplyLicenseApplicationFileDownloadUrlRequest { FileName = applicationFile.FilenameAndExtension });
                // A non-success status throws here and goes to the catch, so only a successful
                // response sets the link.
                response.EnsureSuccessStatusCode();
                _fileDownloadUrl = await response.Content.ReadFromJsonAsync<string>();
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                Navigation.NavigateTo("/error", true);
            }

            finally
            {
                // Runs on success and on failure alike, so the wait view is cleared either way.
                // The StateHasChanged below then draws the final view.
                _retrievingFileDownloadUrl = false;
            }

            StateHasChanged();
        }
    }
}
