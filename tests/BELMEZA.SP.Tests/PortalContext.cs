/*
 * Gives the page tests a bUnit context wired like the portal, with the web API hosted in process.
 * Components call that API over handlers that reach the hosted server directly, and tests seed or
 * inspect data through the server's Store. Authorization is set up as a signed-in user whose
 * claims fill the owner fields that forms prefill. Script interop runs in loose mode, so
 * unconfigured calls succeed and are recorded for ModalShown and similar checks. Disposal ends the
 * context first and the hosted API after it.
 */
using System.Security.Claims;
using BELMEZA.SP.Stubs.WebApi;
using BELMEZA.SP.Web.RCL.Services;
using BELMEZA.SP.Web.RCL.Services.Interfaces;
using BELMEZA.SP.Web.Shared.Services.Data;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
using BELMEZA.SP.Web.Shared.State;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BELMEZA.SP.Tests
{
    /// <summary>
    /// Renders the portal's components with the services the app registers, talking to the API
    /// stand-in in process, as the signed-in local user.
    /// </summary>
    public abstract class PortalContext : BunitContext
    {
        /// <summary>
        /// Hosts the API's Program in memory; each test class instance gets its own host, and with
        /// it its own Store.
        /// </summary>
        protected readonly WebApplicationFactory<Program> Api = new();

        /// <summary>
        /// Resolved from the API host's container, not the component container, so seeding here
        /// changes what the components read back over HTTP.
        /// </summary>
        protected Store Store => Api.Services.GetRequiredService<Store>();

        /// <summary>
        /// The same singleton the components use, so a test can compare rendered rows with the
        /// lookups the components loaded.
        /// </summary>
        protected IApplicationState ApplicationState => Services.GetRequiredService<IApplicationState>();

        protected PortalContext()
        {
            // Component data arrives through real asynchronous HTTP calls, so WaitForAssertion
            // gets a longer limit than its default.
            DefaultWaitTimeout = TimeSpan.FromSeconds(15);
            // Loose mode returns default results for calls that were never set up and still
            // records them in JSInterop.Invocations.
            JSInterop.Mode = JSRuntimeMode.Loose;
            // The claims mirror the identity-provider claims the user service reads; their values
            // are what the wizard tests expect in the prefilled owner fields.
            AddAuthorization().SetAuthorized("Pat Doe").SetClaims(
                new Claim("name", "Pat Doe"), new Claim("emails", "local.user@example.com"), new Claim("company", "Doe Homes"),
                new Claim("streetAddress", "1 Main St"), new Claim("city", "Northfield"), new Claim("state", "CO"),
                new Claim("postalCode", "80000"), new Claim("phoneNumber", "555-555-0101"));

            // Points the configured payment URL at a path on the hosted API, so links the pages
            // build from it stay on the in-process server.
            Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["Urls:Speedpay"] = Api.Server.BaseAddress + "speedpay" }).Build());
            // A plain HttpClient resolved from the container also reaches the hosted API; each
            // scope gets a fresh client from ApiClient.
            Services.AddScoped(_ => ApiClient());
            // The named client the data services use sends requests through the test server's
            // handler, not the network.
            Services.AddHttpClient("SPWebApi", c => c.BaseAddress = Api.Server.BaseAddress).ConfigurePrimaryHttpMessageHandler(() => Api.Server.CreateHandler());
            // Registered as a singleton, so lookups loaded once in a test are shared by every
            // component rendered in it.
            Services.AddSingleton<IApplicationState, ApplicationState>();
            Services.AddScoped<IUserClaim, UserClaim>();
            Services.AddScoped<IApplicationStateService, ApplicationStateService>();
            Services.AddScoped<IWaterSupplyLicenseApplicationService, WaterSupplyLicenseApplicationService>();
            Services.AddScoped<IStubInPermitApplicationService, StubInPermitApplicationService>();
            Services.AddScoped<IWaterSupplyLicenseEstimateService, WaterSupplyLicenseEstimateService>();
        }

        /// <summary>
        /// Returns a new client the caller owns and disposes, for reading back what the API serves,
        /// such as download links.
        /// </summary>
        protected HttpClient ApiClient() => new(Api.Server.CreateHandler()) { BaseAddress = Api.Server.BaseAddress };

        /// <summary>
        /// Loads the lookups as the pages do on their first render.
        /// </summary>
        protected Task LoadApplicationState() => Services.GetRequiredService<IApplicationStateService>().SetAll();

        /// <summary>
        /// Whether the script helper was asked to show (or hide) the modal with this id.
        /// </summary>
        protected bool ModalShown(string id, bool show = true) =>
            JSInterop.Invocations["spShared.showModal"].Any(i => (string)i.Arguments[0] == id && (bool)i.Arguments[1] == show);

        /// <summary>
        /// The context is torn down before the API host, so components that are still rendered stop
        /// before the server they call goes away.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Api.Dispose();
        }
    }
}
