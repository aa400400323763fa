/*
 * Asks the user to confirm deleting one stub-in permit application. Open stores the application
 * and shows the dialog through the spShared.showModal JS function. The body shows a spinner while
 * no application is set, and otherwise a prompt and an ApplicationSummaryComponent of it. The
 * Delete button calls HandleDelete, and its _isDeleting flag drives the button's busy state. Open
 * must run before Delete, because HandleDelete reads _application.Id.
 */
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Shared.RCL.Modals.Buttons;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Features.ApplicationSummary;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals
{
    public class ApplicationDeletionConfirmationModal : StubInPermitApplicationModalBase
    {
        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            builder.AddComponentParameter(1, "Id", "stubInPermitApplicationDeletionConfirmationModal");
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
            builder.AddComponentParameter(9, "Title", "Application | Delete");
            builder.CloseComponent();

            builder.OpenComponent<ModalBody>(11);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)RenderModalBody);
            builder.CloseComponent();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "modal-footer");

            builder.OpenComponent<ModalCancelButton>(24);
            builder.CloseComponent();

            builder.OpenComponent<ModalOperationButton>(26);
            builder.AddComponentParameter(27, "IsDeleteOperation", true);
            // This is read at render time, so the button shows "Deleting..." only after a
            // StateHasChanged that follows a change to _isDeleting.
            builder.AddComponentParameter(28, "IsOperationExecuting", _isDeleting);
            builder.AddComponentParameter(29, "OperationIsExecutingMessage", "Deleting...");
            builder.AddComponentParameter(30, "OperationEventCallback", EventCallback.Factory.Create(this, HandleDelete));
            builder.AddComponentParameter(31, "ButtonText", "Delete");
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderModalBody(RenderTreeBuilder builder)
        {
            // The spinner covers the state in which no application has been supplied; once
            // _application is set, the prompt and summary replace it.
            if (_application == null)
            {
                builder.OpenComponent<SpinnerAlignCenter>(13);
                builder.AddComponentParameter(14, "IsBeingDisplayedInModal", true);
                builder.CloseComponent();
                return;
            }

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "mb-9");
            builder.OpenComponent<ModalPromptMessage>(17);
            builder.AddComponentParameter(18, "Message", "Are you sure you want to delete this stub-in permit application?");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<ApplicationSummaryComponent>(19);
            builder.AddComponentParameter(20, "Application", _application);
            builder.CloseComponent();
        }

        #endregion Rendering

        #region Event Handlers

        /// <summary>
        /// Deletes the application, hides the dialog and then raises the success notice through the
        /// parent callback. The list shows the deletion when it is next fetched.
        /// </summary>
        protected override async Task HandleDelete()
        {
            try
            {
                _isDeleting = true;

                // Re-rendering before the request shows the button's busy state while the DELETE
                // is in flight.
                StateHasChanged();

                (await HttpClient.DeleteAsync($"stubinpermitapplication/{_application.Id}")).EnsureSuccessStatusCode();

                // Passing false hides this dialog. It runs only after the server returned a
                // success status, because EnsureSuccessStatusCode throws on any other status.
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "stubInPermitApplicationDeletionConfirmationModal", false);

                await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs { Title = "Success", Message = "The stub-in permit application has been deleted successfully." });
            }
            catch (Exception ex)
            {
                // Any failure is logged: a non-success status, a JS call error or a throwing
                // callback. The browser is then sent to /error with a forced reload, so the dialog
                // is not restored in place.
                Logger.LogError(ex, ex.Message);

                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                // The flag is cleared on success and failure alike, and the StateHasChanged after
                // the finally block re-renders the button in its idle state.
                _isDeleting = false;
            }

            StateHasChanged();
        }

        #endregion Event Handlers

        #region Methods and Functions

        public override async Task Open(StubInPermitApplication stubInPermitApplication)
        {
            // The given instance is kept as it is, so the summary and a later delete both use this
            // object and its Id.
            _application = stubInPermitApplication;

            await JsRuntime.InvokeVoidAsync("spShared.showModal", "stubInPermitApplicationDeletionConfirmationModal", true);

            // Re-renders so the body swaps the spinner for this application's prompt and summary.
            StateHasChanged();
        }

        #endregion Methods and Functions
    }
}
