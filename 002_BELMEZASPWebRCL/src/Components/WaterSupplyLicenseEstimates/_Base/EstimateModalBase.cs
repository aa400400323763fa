/*
 * Base class for water supply license estimate modals: it gives them an injected estimate service,
 * an estimate entity and an estimate DTO.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Web.RCL._Base;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates._Base;

public class EstimateModalBase : PortalModalBase
{
    [Inject] protected IWaterSupplyLicenseEstimateService WaterSupplyLicenseEstimateService { get; set; } = default!;
    /// <summary>
    /// Starts as a new empty instance, so it is never null, unlike _estimateDTO, which stays null
    /// until assigned.
    /// </summary>
    protected WaterSupplyLicenseEstimate _estimate = new();
    protected WaterSupplyLicenseEstimateDTO _estimateDTO = default!;
}
