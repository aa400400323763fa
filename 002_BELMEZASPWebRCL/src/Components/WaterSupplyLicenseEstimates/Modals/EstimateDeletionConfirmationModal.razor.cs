/*
 * Confirmation dialog for deleting one water supply license estimate. Open(estimateId) clears the
 * previous state, shows the dialog through the spShared.showModal JS function and then fetches the
 * estimate from WaterSupplyLicenseEstimateService. While _estimate is null the body shows a
 * spinner; once it is loaded, a prompt and the estimate summary are shown. The footer's Delete
 * button calls HandleDelete, which sends an HTTP DELETE, hides the dialog and passes a success
 * message to HandleOpenNotificationModal. In either method, an exception is logged and the browser
 * does a full reload to /error.
 */
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.RCL.Modals.Buttons;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates._Base;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Features.EstimateSummary;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Modals;

public class EstimateDeletionConfirmationModal : EstimateModalBase
{
    #region Render Tree

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
        // This Id must match the string given to spShared.showModal in Open and HandleDelete, or
        // those calls will not reach this dialog.
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseEstimateDeletionConfirmationModal");
        __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "class", ModalDialogClasses);
            __builder2.AddAttribute(5, "role", "document");

            __builder2.OpenElement(6, "div");
            __builder2.AddAttribute(7, "class", ModalContentClasses);

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(8);
            __builder2.AddComponentParameter(9, "Title", "Estimate | Delete");
            __builder2.CloseComponent();

            __builder2.AddMarkupContent(10, "\r\n            ");
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(11);
            __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // _estimate is null from ResetModal until GetById returns, so the spinner covers
                // the time the fetch takes.
                if (_estimate is null)
                {
                    __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(13);
                    __builder3.AddComponentParameter(14, "IsBeingDisplayedInModal", true);
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(15, "div");
                    __builder3.AddAttribute(16, "class", "mb-9");
                    __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalPromptMessage>(17);
                    __builder3.AddComponentParameter(18, "Message", "Are you sure you want to delete this water supply license estimate?");
                    __builder3.CloseComponent();
                    __builder3.CloseElement();

                    __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Features.EstimateSummary.EstimateSummaryComponent>(19);
                    __builder3.AddComponentParameter(20, "Estimate", _estimate);
                    // The same summary component as the summary dialog, but with IsShowAgreements
                    // false here, whereas that dialog passes true.
                    __builder3.AddComponentParameter(21, "IsShowAgreements", false);
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(22, "\r\n            ");

            __builder2.OpenElement(23, "div");
            __builder2.AddAttribute(24, "class", "modal-footer");

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalCancelButton>(25);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(26, "\r\n                ");

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(27);
            __builder2.AddComponentParameter(28, "IsDeleteOperation", true);
            // The flag is read on every render, so the button shows "Deleting..." only after
            // HandleDelete has set it and called StateHasChanged.
            __builder2.AddComponentParameter(29, "IsOperationExecuting", _isDeleting);
            __builder2.AddComponentParameter(30, "OperationIsExecutingMessage", "Deleting...");
            // Creating the callback with this component as receiver makes Blazor render this
            // component again once HandleDelete's task completes.
            __builder2.AddComponentParameter(31, "OperationEventCallback", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleDelete));
            __builder2.AddComponentParameter(32, "ButtonText", "Delete");
            __builder2.CloseComponent();
            __builder2.CloseElement();

            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    #endregion Render Tree

    #region Methods

    public async Task Open(Guid estimateId)
    {
        try
        {
            // Clearing first means an estimate from an earlier opening is never shown in the
            // reopened dialog. Showing the dialog before the fetch lets the spinner appear while
            // the request runs.
            ResetModal();
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseEstimateDeletionConfirmationModal", true);
            _estimate = await WaterSupplyLicenseEstimateService.GetById(estimateId);
        }
        catch (Exception e)
        {
            // NavigateTo with true forces a full page load of /error rather than client-side
            // routing, which also drops this component's state.
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo("/error", true);
        }

        // Runs after both success and failure, so the body switches from spinner to the loaded
        // summary.
        StateHasChanged();
    }

    protected override void ResetModal()
    {
        // ResetModal calls StateHasChanged itself, so the spinner is rendered before the JS call
        // shows the dialog.
        _estimate = null;
        _isLoading = true;
        StateHasChanged();
    }

    /// <summary>
    /// Marks the operation as running, deletes the estimate, closes this dialog, then raises the
    /// notification callback with a success title and message.
    /// </summary>
    protected override async Task HandleDelete()
    {
        try
        {
            // The flag is rendered before the request is awaited, so the button shows its busy
            // state while the DELETE runs.
            _isDeleting = true;
            StateHasChanged();
            (await HttpClient.DeleteAsync($"watersupplylicenseestimate/{_estimate.Id}")).EnsureSuccessStatusCode();
            // Reached only when the DELETE returned a success status, because
            // EnsureSuccessStatusCode throws otherwise and control goes to the catch with the
            // dialog still open.
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseEstimateDeletionConfirmationModal", false);
            // The parent receives only a title and a message; what it shows is up to the handler
            // it bound.
            await HandleOpenNotificationModal.InvokeAsync(new NotificationModalCallbackArgs { Title = "Success", Message = "The water supply license estimate has been deleted successfully." });
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo("/error", true);
        }
        finally
        {
            // Cleared whether the delete succeeded or threw, and the StateHasChanged below renders
            // the button back in its idle state.
            _isDeleting = false;
        }

        StateHasChanged();
    }

    #endregion Methods
}
