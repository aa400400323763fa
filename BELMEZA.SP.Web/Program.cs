/*
 * Starts the Blazor WebAssembly client: mounts App and HeadOutlet, registers the API clients,
 * session state, record services and sign-in, then runs the host.
 */
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Stubs.SignIn;
using BELMEZA.SP.Web;
using BELMEZA.SP.Web.RCL.Services;
using BELMEZA.SP.Web.RCL.Services.Interfaces;
using BELMEZA.SP.Web.Shared.Services.Data;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
using BELMEZA.SP.Web.Shared.State;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

// Both clients talk to the web API: the default one carries the record calls, "SPWebApi" the
// configuration, e-mail and account calls.
var apiBaseAddress = new Uri(builder.Configuration.GetRequiredValue("Api:BaseAddress"));
// The record services take an HttpClient in their constructors, so they get this unnamed client.
builder.Services.AddScoped(_ => new HttpClient { BaseAddress = apiBaseAddress });
builder.Services.AddHttpClient("SPWebApi", client => client.BaseAddress = apiBaseAddress);

// One instance for the whole app, so the lists loaded into it are shared by the components that
// inject it.
builder.Services.AddSingleton<IApplicationState, ApplicationState>();
builder.Services.AddScoped<IUserClaim, UserClaim>();
builder.Services.AddScoped<IApplicationStateService, ApplicationStateService>();
builder.Services.AddScoped<IWaterSupplyLicenseApplicationService, WaterSupplyLicenseApplicationService>();
builder.Services.AddScoped<IStubInPermitApplicationService, StubInPermitApplicationService>();
builder.Services.AddScoped<IWaterSupplyLicenseEstimateService, WaterSupplyLicenseEstimateService>();

builder.Services.AddAuthorizationCore();
builder.Services.AddCascadingAuthenticationState();
// Registers LocalSignInService as the AuthenticationStateProvider that UserClaim subscribes to.
builder.Services.AddLocalSignIn();

await builder.Build().RunAsync();
