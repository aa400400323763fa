/*
 * Confirms and carries out the deletion of one application file in a modal dialog. A caller passes
 * the file to Open, which stores it, asks the shared JavaScript helper to show the dialog and
 * re-renders. Until then the title is left out and the body shows a spinner. The Delete button
 * runs HandleDelete, which posts the file id to the API and removes the file from the cascaded
 * application's list only after a success status. It then hides the dialog and raises the
 * notification callback; any failure logs the error and forces a full page load of the error
 * route.
 */
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BELMEZA.SP.Shared.Client;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.JSInterop;
using Microsoft.Extensions.Logging;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using System.Net.Http.Json;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;

public partial class ApplicationFileDeletionConfirmationModal : WaterSupplyLicenseApplicationModalBase
{
    /// <summary>
    /// Set by Open and kept after deletion, so the success message can still name the file; while
    /// it is null the body renders a spinner instead of the prompt.
    /// </summary>
    private WaterSupplyLicenseApplicationFile? _applicationFile;

    /// <summary>
    /// The application in the wizard, which loses the deleted file.
    /// </summary>
    [CascadingParameter] public WaterSupplyLicenseApplication Application { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
        // The same id string is passed to the showModal calls and to both close handlers; change
        // them together so they keep referring to one dialog.
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationFileDeletionConfirmationModal");
        __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "class", ModalDialogClasses);
            __builder2.AddAttribute(5, "role", "document");
            __builder2.OpenElement(6, "div");
            __builder2.AddAttribute(7, "class", ModalContentClasses);
            __builder2.OpenElement(8, "div");
            __builder2.AddAttribute(9, "class", "modal-header");
            // The title is skipped rather than rendered with a missing name while no file has been
            // given.
            if (_applicationFile is not null)
            {
                __builder2.OpenElement(10, "h5");
                __builder2.AddAttribute(11, "class", "modal-title");
                __builder2.AddAttribute(12, "tabindex", "0");
                __builder2.AddContent(13, "\"" + _applicationFile.FilenameAndExtension + "\" | Delete");
                __builder2.CloseElement();
            }
            __builder2.OpenElement(14, "button");
            __builder2.AddAttribute(15, "type", "button");
            __builder2.AddAttribute(16, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HandleCloseModal("waterSupplyLicenseApplicationFileDeletionConfirmationModal")));
            __builder2.AddAttribute(17, "class", "close");
            __builder2.AddAttribute(18, "tabindex", "0");
            __builder2.AddMarkupContent(19, "<i class=\"ki ki-close\"></i>");
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(20, "\r\n            ");
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(21);
            __builder2.AddAttribute(22, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                if (_applicationFile is null)
                {
                    __builder3.OpenComponent<SpinnerAlignCenter>(23);
                    __builder3.AddComponentParameter(24, "IsBeingDisplayedInModal", true);
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalPromptMessage>(25);
                    __builder3.AddComponentParameter(26, "Message", "Are you sure you want to delete \"" + _applicationFile.FilenameAndExtension + "\"?");
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(27, "\r\n            ");
            __builder2.OpenElement(28, "div");
            __builder2.AddAttribute(29, "class", "modal-footer");
            __builder2.OpenElement(30, "button");
            __builder2.AddAttribute(31, "type", "button");
            // Cancel and the header icon both only close the dialog by id, without touching the
            // file, the application or the API.
            __builder2.AddAttribute(32, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HandleCloseModal("waterSupplyLicenseApplicationFileDeletionConfirmationModal")));
            __builder2.AddAttribute(33, "class", "btn btn-secondary font-weight-bold");
            __builder2.AddAttribute(34, "tabindex", "0");
            __builder2.AddMarkupContent(35, "\r\n                    Cancel\r\n                ");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(36, "\r\n                ");
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(37);
            __builder2.AddComponentParameter(38, "IsDeleteOperation", true);
            // Passes the in-flight flag that HandleDelete sets, so the button reflects a running
            // deletion.
            __builder2.AddComponentParameter(39, "IsOperationExecuting", _isDeleting);
            __builder2.AddComponentParameter(40, "OperationIsExecutingMessage", "Deleting...");
            __builder2.AddComponentParameter(41, "OperationEventCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleDelete));
            __builder2.AddComponentParameter(42, "ButtonText", "Delete");
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
    }

    public override async Task Open(WaterSupplyLicenseApplicationFile applicationFile)
    {
        // Stored before the dialog is shown so the re-render below has the file to name.
        _applicationFile = applicationFile;
        
        await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationFileDeletionConfirmationModal", true);

        // Without this re-render the dialog would keep showing the spinner or the previously
        // opened file's name.
        StateHasChanged();
    }

    /// <summary>
    /// Deletes the file through the API and takes it off the application, then hides the modal and
    /// asks the parent to show a success notice.
    /// </summary>
    protected override async Task HandleDelete()
    {
        try
        {
            // The flag is set and rendered before the request, so the button shows the running
            // state during the await.
            _isDeleting = true;

            StateHasChanged();

            (await HttpClient.PostAsJsonAsync("watersupplylicenseapplicationfile/delete", new DeleteWaterSupplyLicenseApplicationFileRequest { WaterSupplyLicenseApplicationFileId = _applicationFile!.Id }))
                .EnsureSuccessStatusCode();
            // EnsureSuccessStatusCode throws on any non-success status and jumps to the catch
            // before this line, so the local list only loses the file once the API has accepted
            // the delete.
            Application.WaterSupplyLicenseApplicationFiles.Remove(_applicationFile);

            // Ordering: this dialog is hidden first, then the parent is asked for the notice,
            // whose text still reads the name from the field.
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationFileDeletionConfirmationModal", false);

            await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs
            {
                Title = "Success",
                Message = "\"" + _applicationFile!.FilenameAndExtension + "\" has been deleted successfully."
            });
        }
        catch (Exception error)
        {
            Logger.LogError(error, error.Message);

            // The second argument forces a full page load of the error route instead of leaving
            // the dialog open after a failure.
            Navigation.NavigateTo("/error", true);
        }
        finally
        {
            // Reset in finally so the button leaves its running state after both success and
            // failure.
            _isDeleting = false;
        }

        // Re-renders once the flag is cleared; on the error path navigation has already been
        // requested.
        StateHasChanged();
    }
}
