global using System.Net.Http.Json;

global using Microsoft.AspNetCore.Authorization;
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Authorization;
global using Microsoft.AspNetCore.Components.Forms;
global using Microsoft.AspNetCore.Components.Routing;

global using BELMEZA.SP.Shared.Models.DTOs;
global using BELMEZA.SP.Shared.Models.RequestModels.WaterSupplyLicenseEstimates;
global using BELMEZA.SP.Shared.Models.RequestModels.WaterSupplyLicenseEstimates.Components;
global using BELMEZA.SP.Web.RCL.Components.Shared.Alerts;
global using BELMEZA.SP.Web.RCL.Components.Shared.Cards;
global using BELMEZA.SP.Web.RCL.Components.Shared.Modals;
global using BELMEZA.SP.Web.RCL.Components.Shared.Navigation;
global using BELMEZA.SP.Web.RCL.Components.Shared.Toasts;
global using BELMEZA.SP.Web.RCL.Components.Shared.Ribbon;
global using BELMEZA.SP.Web.RCL.Pages.Licensing.WaterSupplyMetering.WaterSupplyLicenseEstimations.Card;
global using BELMEZA.SP.Web.RCL.Pages.Licensing.WaterSupplyMetering.WaterSupplyLicenseEstimations.Table;
global using BELMEZA.SP.Web.RCL.Services.Interfaces.Common;
