using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using Microsoft.JSInterop;
using BELMEZA.SP.Web.Shared.State.Interfaces;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates;

public partial class WaterSupplyLicenseEstimates : _Base.EstimateTableBase<BELMEZA.SP.Shared.Models.DTOs.WaterSupplyLicenseEstimateDTO>
{
}
