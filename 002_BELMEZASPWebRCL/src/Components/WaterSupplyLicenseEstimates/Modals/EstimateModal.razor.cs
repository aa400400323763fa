/*
 * Dialog for creating a new water supply license estimate. Open sets _estimate to a fresh
 * WaterSupplyLicenseEstimate, builds a new EditContext over it and shows the dialog through JS.
 * InputComponent edits that estimate under that context. Both InputComponent's HandleSubmit and
 * the footer's Submit button lead to HandleSubmit. It validates the context, posts the estimate
 * wrapped in AddWaterSupplyLicenseEstimateRequest, hides this dialog and shows
 * recordSubmittedSuccessfullyModal. If validation fails, it opens ValidationIssuesModal with the
 * same context instead. Exceptions are logged and cause a full reload to /error.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.Modals.Buttons;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates._Base;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input;
using BELMEZA.SP.Web.RCL.Shared.Modals;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Modals;

public class EstimateModal : EstimateModalBase
{
    #region Fields

    /// <summary>
    /// Filled by the reference capture in BuildRenderTree once ValidationIssuesModal has rendered.
    /// HandleSubmit reads it only when validation fails.
    /// </summary>
    private ValidationIssuesModal? _validationIssuesModal;

    #endregion Fields

    #region Render Tree

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
        // This Id must match the string passed to spShared.showModal in Open and HandleSubmit.
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseEstimateModal");
        __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "class", ModalDialogClasses);
            __builder2.AddAttribute(5, "role", "document");

            __builder2.OpenElement(6, "div");
            __builder2.AddAttribute(7, "class", ModalContentClasses);

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(8);
            __builder2.AddComponentParameter(9, "Title", "Water Supply License Estimate");
            __builder2.CloseComponent();

            __builder2.AddMarkupContent(10, "\r\n            ");
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(11);
            __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input.InputComponent>(13);
                __builder3.AddComponentParameter(14, "Estimate", _estimate);
                // The estimate and its context are passed together, so edits land on the object
                // the context validates. Both must be replaced as a pair, as Open does.
                __builder3.AddComponentParameter(15, "EditContext", _editContext);
                __builder3.AddComponentParameter(16, "HandleSubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSubmit));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(17, "\r\n            ");

            __builder2.OpenElement(18, "div");
            __builder2.AddAttribute(19, "class", "modal-footer");

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalCancelButton>(20);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(21, "\r\n                ");

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Buttons.ModalOperationButton>(22);
            __builder2.AddComponentParameter(23, "IsOperationExecuting", _isSubmitting);
            __builder2.AddComponentParameter(24, "OperationIsExecutingMessage", "Submitting...");
            // Same handler as the one given to InputComponent, so submitting the form and clicking
            // Submit take one path.
            __builder2.AddComponentParameter(25, "OperationEventCallback", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSubmit));
            __builder2.AddComponentParameter(26, "ButtonText", "Submit");
            __builder2.CloseComponent();
            __builder2.CloseElement();

            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();

        __builder.AddMarkupContent(27, "\r\n\r\n");

        // Rendered beside the Modal, not inside its body, so it is a dialog of its own that
        // HandleSubmit can open.
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Shared.Modals.ValidationIssuesModal>(28);
        __builder.AddComponentReferenceCapture(29, __value => _validationIssuesModal = (global::BELMEZA.SP.Web.RCL.Shared.Modals.ValidationIssuesModal)__value);
        __builder.CloseComponent();
    }

    #endregion Render Tree

    #region Methods

    protected override void OnInitialized()
    {
        try
        {
            // Builds a first context over whatever _estimate holds at initialization. Open later
            // replaces both the estimate and the context. Any exception here is logged and leads
            // to /error.
            _editContext = new EditContext(_estimate!);
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo("/error", true);
        }
    }


    public override async Task Open()
    {
        _isSubmitting = false;
        // The assignment inside the constructor call creates the context over the same new
        // instance stored in _estimate. Each opening therefore starts from an empty estimate, and
        // messages from the previous context are dropped.
        _editContext = new EditContext(_estimate = new WaterSupplyLicenseEstimate());
        await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseEstimateModal", true);
        StateHasChanged();
    }

    protected override async Task HandleSubmit()
    {
        try
        {
            // Validate runs the validators attached to the context and returns false if any
            // message is recorded. The request is sent only when it returns true.
            if (_editContext.Validate())
            {
                _isSubmitting = true;
                StateHasChanged();
                // The path is relative, so it resolves against the injected HttpClient's base
                // address.
                var response = await HttpClient.PostAsJsonAsync("watersupplylicenseestimate/add", new AddWaterSupplyLicenseEstimateRequest { WaterSupplyLicenseEstimate = _estimate! });
                // Throws on a non-success status, which skips both dialog calls and goes to the
                // catch.
                response.EnsureSuccessStatusCode();
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseEstimateModal", false);
                // Opens a separate dialog by its Id. This component does not render that dialog,
                // so it must exist elsewhere on the page.
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "recordSubmittedSuccessfullyModal", true);
            }
            else await _validationIssuesModal!.Open(_editContext);
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo("/error", true);
        }
        finally
        {
            // Cleared on every path, including a failed validation and an exception, before the
            // final render.
            _isSubmitting = false;
        }

        StateHasChanged();
    }

    #endregion Methods
}
