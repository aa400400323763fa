/*
 * Loads the lookup lists and the SS value that the client needs from the web API and stores them
 * in the shared application state. SetAll first checks whether every field is already present. If
 * any is missing, it requests configuration/valuesforclient through the named HTTP client, reads
 * the JSON body and overwrites all the state fields. A later call that finds everything populated
 * makes no request, so the service can be called on each page load and fetch only once.
 */
using BELMEZA.SP.Web.RCL.Services.Interfaces;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Configuration.Response;
using System.Net.Http.Json;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Services
{
    public class ApplicationStateService : IApplicationStateService
    {
        private readonly ILogger<ApplicationStateService> _logger;
        private readonly IApplicationState _applicationState;
        private readonly IHttpClientFactory _httpClientFactory;

        public ApplicationStateService(ILogger<ApplicationStateService> logger, IApplicationState applicationState, IHttpClientFactory httpClientFactory)
        {
            _logger = logger;
            _applicationState = applicationState;
            _httpClientFactory = httpClientFactory;
        }

        /// <summary>
        /// Determines if the application state is loaded
        /// </summary>
        private bool IsApplicationStateLoaded
        {
            get
            {
                // Counts as loaded only when all eleven lists are non-null and SS is neither null
                // nor empty. An empty list still counts as loaded, so a response that contains an
                // empty list is not fetched again.
                return
                    _applicationState.CountyValues != null &&
                    _applicationState.PropertyRoleValues != null &&
                    _applicationState.NoYesUnsureAnswerValues != null &&
                    _applicationState.ResponseTimes != null &&
                    _applicationState.States != null &&
                    _applicationState.TapSizeValues != null &&
                    _applicationState.WaterSupplyLicenseApplicationFileStatusValues != null &&
                    _applicationState.WaterSupplyLicenseApplicationFileTypeValues != null &&
                    _applicationState.WaterSupplyLicenseApplicationStatusValues != null &&
                    _applicationState.WaterUseTypeValues != null &&
                    _applicationState.WaterUseNonPotableTypeOfUseValues != null &&
                    !string.IsNullOrEmpty(_applicationState.SS);
            }
        }
        /// <summary>
        /// Gets the configuration values for the API client and set those values in the application state
        /// </summary>
        public async Task SetAll()
        {
            // The check is all-or-nothing, so a single missing value causes every field to be
            // fetched and reassigned.
            if (!IsApplicationStateLoaded)
            {
                // Uses the client registered under the name "SPWebApi", whose configuration
                // decides where the relative path below resolves.
                var client = _httpClientFactory.CreateClient("SPWebApi");

                _logger.LogInformation("Retrieving configuration values for client...");
                var response = await client.GetAsync("configuration/valuesforclient");
                // A non-success status throws HttpRequestException here, before any field is
                // assigned, so the state stays as it was and the exception passes to the caller.
                response.EnsureSuccessStatusCode();
                _logger.LogInformation("Successfully retrieved configuration values.");

                var responseModel = await response.Content.ReadFromJsonAsync<GetConfigurationValuesForClientResponse>();
                // Each response value is copied onto its state field, and the response's
                // PropertyRoles fills PropertyRoleValues.
                _applicationState.CountyValues = responseModel!.CountyValues;
                _applicationState.PropertyRoleValues = responseModel!.PropertyRoles;
                _applicationState.NoYesUnsureAnswerValues = responseModel!.NoYesUnsureAnswerValues;
                _applicationState.ResponseTimes = responseModel!.ResponseTimes;
                _applicationState.States = responseModel.States;
                _applicationState.TapSizeValues = responseModel!.TapSizeValues;
                _applicationState.WaterSupplyLicenseApplicationFileStatusValues = responseModel!.WaterSupplyLicenseApplicationFileStatusValues;
                _applicationState.WaterSupplyLicenseApplicationFileTypeValues = responseModel!.WaterSupplyLicenseApplicationFileTypeValues;
                _applicationState.WaterSupplyLicenseApplicationStatusValues = responseModel!.WaterSupplyLicenseApplicationStatusValues;
                _applicationState.WaterUseTypeValues = responseModel!.WaterUseTypeValues;
                _applicationState.WaterUseNonPotableTypeOfUseValues = responseModel!.WaterUseNonPotableTypeOfUseValues;
                _applicationState.SS = responseModel!.SS;
            }
        }
    }
}
