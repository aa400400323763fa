/*
 * Read-only dialog showing the summary of one estimate, with its agreements. Open(estimateId)
 * clears the previous estimate, shows the dialog through the spShared.showModal JS function and
 * then fetches the estimate from WaterSupplyLicenseEstimateService. The body shows a spinner while
 * _estimate is null and EstimateSummaryComponent once it is loaded. The footer is the standard
 * one, with no operation button. A failure while opening is logged and causes a full reload to
 * /error.
 */
using BELMEZA.SP.Shared.RCL.Modals.Buttons;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates._Base;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Features.EstimateSummary;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Modals;

public class EstimateSummaryModal : EstimateModalBase
{
    #region Render Tree

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
        // This Id must match the string passed to spShared.showModal in Open.
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseEstimateSummaryModal");
        // Lets the dialog scroll vertically when the summary, with its agreements shown, is taller
        // than the window.
        __builder.AddComponentParameter(2, "Style", "overflow-y:auto;");
        __builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "div");
            __builder2.AddAttribute(5, "class", ModalDialogClasses);
            __builder2.AddAttribute(6, "role", "document");

            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", ModalContentClasses);

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(9);
            __builder2.AddComponentParameter(10, "Title", "Estimate | Summary");
            __builder2.CloseComponent();

            __builder2.AddMarkupContent(11, "\r\n            ");
            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(12);
            __builder2.AddAttribute(13, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // Null from ResetModal until GetById returns, so the spinner fills the dialog
                // while the fetch runs.
                if (_estimate is null)
                {
                    __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(14);
                    __builder3.AddComponentParameter(15, "IsBeingDisplayedInModal", true);
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Features.EstimateSummary.EstimateSummaryComponent>(16);
                    __builder3.AddComponentParameter(17, "Estimate", _estimate);
                    // True here, unlike the deletion dialog, so this view includes the agreements
                    // part of the summary.
                    __builder3.AddComponentParameter(18, "IsShowAgreements", true);
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(19, "\r\n            ");

            __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.StandardModalFooter>(20);
            __builder2.CloseComponent();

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
            // Clearing first keeps an earlier estimate from showing in the reopened dialog.
            // Showing the dialog before the fetch lets the spinner appear while the request runs.
            ResetModal();
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseEstimateSummaryModal", true);
            _estimate = await WaterSupplyLicenseEstimateService.GetById(estimateId);
        }
        catch (Exception e)
        {
            // After logging, NavigateTo with true forces a full page load of /error and leaves
            // this dialog behind.
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo("/error", true);
        }

        // Renders after both success and failure, so the body switches from spinner to the loaded
        // summary.
        StateHasChanged();
    }

    protected override void ResetModal()
    {
        // ResetModal renders immediately, so the spinner is in place before the JS call shows the
        // dialog.
        _estimate = null;
        _isLoading = true;
        StateHasChanged();
    }

    #endregion Methods
}
