/*
 * Parameter base for the estimate components, which holds three EventCallback<Guid> parameters.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates._Base;

/// <summary>
/// A child component raises one of these callbacks to pass a Guid up to its parent, which then
/// opens the summary modal, downloads the summary or opens the deletion-confirmation modal.
/// </summary>
public class EstimateBase : ComponentBase
{
    [Parameter]
    public EventCallback<Guid> HandleOpenWaterSupplyLicenseEstimateSummaryModal { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleDownloadWaterSupplyLicenseEstimateRecordSummary { get; set; }

    [Parameter]
    public EventCallback<Guid> HandleOpenWaterSupplyLicenseEstimateDeletionConfirmationModal { get; set; }
}
