/*
 * Shows a read-only summary of one stub-in permit application fetched by Id. Open first clears the
 * current application, then shows the dialog so its spinner is visible. It then loads the record
 * through StubInPermitApplicationService and re-renders with ApplicationSummaryComponent. When the
 * summary asks to open the download dialog, that request is passed straight through this modal's
 * own HandleOpenDownloadApplicationFileModal parameter.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Features.ApplicationSummary;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals
{
    public class ApplicationSummaryModal : StubInPermitApplicationModalBase
    {
        #region Properties

        [Parameter]
        public EventCallback<StubInPermitApplication> HandleOpenDownloadApplicationFileModal { get; set; }

        #endregion Properties

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            builder.AddComponentParameter(1, "Id", "stubInPermitApplicationSummaryModal");
            // Lets the dialog scroll vertically when its content is taller than the space
            // available.
            builder.AddComponentParameter(2, "Style", "overflow-y:auto;");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderModalDialog);
            builder.CloseComponent();
        }

        private void RenderModalDialog(RenderTreeBuilder builder)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", ModalDialogClasses);
            builder.AddAttribute(6, "role", "document");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", ModalContentClasses);

            builder.OpenComponent<ModalHeader>(9);
            builder.AddComponentParameter(10, "Title", "Application | Summary");
            builder.CloseComponent();

            builder.OpenComponent<ModalBody>(12);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)RenderModalBody);
            builder.CloseComponent();

            builder.OpenComponent<StandardModalFooter>(20);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderModalBody(RenderTreeBuilder builder)
        {
            // Null means ResetModal has run and GetById has not yet returned, has failed, or
            // returned null.
            if (_application == null)
            {
                builder.OpenComponent<SpinnerAlignCenter>(14);
                builder.AddComponentParameter(15, "IsBeingDisplayedInModal", true);
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<ApplicationSummaryComponent>(16);
            builder.AddComponentParameter(17, "Application", _application);
            // Wrapping the parent's callback forwards the summary's event, with its
            // StubInPermitApplication argument, to whatever hosts this modal.
            builder.AddComponentParameter(18, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create(this, HandleOpenDownloadApplicationFileModal));
            builder.CloseComponent();
        }

        #endregion Rendering

        #region Methods and Functions

        /// <summary>
        /// This overload takes an Id and is separate from the base Open that takes an application;
        /// only this one fetches data and shows the dialog.
        /// </summary>
        public async Task Open(Guid applicationId)
        {
            try
            {
                ResetModal();

                // The dialog is shown before the fetch, so the spinner appears instead of a
                // previous application while the request runs.
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "stubInPermitApplicationSummaryModal", true);

                _application = await StubInPermitApplicationService.GetById(applicationId);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);

                // A failed fetch or JS call is logged and forces a full navigation to /error, and
                // _application stays null.
                Navigation.NavigateTo("/error", true);
            }

            // Runs after success or failure. It swaps the spinner for the summary only when a
            // non-null record arrived.
            StateHasChanged();
        }

        protected override void ResetModal()
        {
            _application = null;

            _isLoading = true;

            // Re-renders at once so the previous summary disappears before the dialog is shown
            // again.
            StateHasChanged();
        }

        #endregion Methods and Functions
    }
}
