global using System.Net.Http.Json;

global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Authorization;
global using Microsoft.AspNetCore.Components.Forms;
global using Microsoft.AspNetCore.Components.Routing;

global using BELMEZA.SP.Shared.Models.DTOs;
global using BELMEZA.SP.Web.RCL.Components.Shared.Modals;
global using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Features.ApplicationSummary;
global using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input;
global using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals;
global using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
global using BELMEZA.SP.Shared.RCL.LoadingIndicator;
global using BELMEZA.SP.Shared.RCL.Modals;
global using BELMEZA.SP.Shared.RCL.Modals.Buttons;
global using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;
global using BELMEZA.SP.Web.RCL.Shared.Alerts;
global using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
global using BELMEZA.SP.Shared.Extensions;
global using BELMEZA.SP.Shared.Models.Entities.Database.SP;
global using BELMEZA.SP.Web.RCL._Base;
global using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
global using Microsoft.Extensions.Logging;
global using Microsoft.JSInterop;
global using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps.Shared;
global using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input;
