using System.Net;
using System.Net.Http.Json;

namespace BELMEZA.SP.Web.Shared.Services.Data
{
    /// <summary>
    /// Posts a request to the API and reads its response; a record that is not found comes back as
    /// null.
    /// </summary>
    public abstract class DataServiceBase
    {
        protected readonly HttpClient _httpClient;

        protected DataServiceBase(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        protected async Task<TResponse> Post<TResponse>(string requestUri, object request) where TResponse : class
        {
            var response = await _httpClient.PostAsJsonAsync(requestUri, request);

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<TResponse>();
        }
    }
}
