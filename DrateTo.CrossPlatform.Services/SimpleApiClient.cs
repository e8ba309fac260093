using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    /// <summary>
    /// Thin wrapper over an injected HttpClient; relative URIs resolve against its BaseAddress.
    /// </summary>
    public class SimpleApiClient
    {
        private readonly HttpClient _client;
        private readonly JsonSerializerOptions _jsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };

        // Inject a pre‐configured HttpClient (with handler, BaseAddress, auth, etc.)
        public SimpleApiClient(HttpClient client)
        {
            // Adds an empty Bearer header only when none is set. If the client is built on
            // AuthenticatedHttpClientHandler, this header is what makes the handler insert a real
            // token.
            _client = client ?? throw new ArgumentNullException(nameof(client));
            // Ensure Bearer token header
            if (_client.DefaultRequestHeaders.Authorization == null)
                _client.DefaultRequestHeaders.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "");
        }

        // GET any API endpoint; returns the response body as a string
        public async Task<string> GetJsonAsync(string relativeUri)
        {
            var resp = await _client
                                  .GetAsync(relativeUri)
                                  .ConfigureAwait(false);
            // A non-success status throws HttpRequestException; the body is read only on success.
            resp.EnsureSuccessStatusCode();
            return await resp.Content
                                 .ReadAsStringAsync()
                                 .ConfigureAwait(false);
        }

        // POST any API with a JSON payload
        // returns the raw HttpResponseMessage so caller can inspect status, headers, body, etc.
        public async Task<HttpResponseMessage> PostJsonAsync(string relativeUri, string json)
        {
            // The JSON text is sent unchanged with a UTF-8 application/json content type; nothing
            // is serialised here.
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // Status is not checked here; the caller must inspect and dispose the response.
            var response = await _client
                                      .PostAsync(relativeUri, content)
                                      .ConfigureAwait(false);
            return response;
        }

        // POST any API with arbitrary content; returns the HttpResponseMessage
        public async Task<HttpResponseMessage> PostAsync(string relativeUri, HttpContent content)
        {
            // Status is not checked; the caller owns and disposes the response.
            var response = await _client
                                      .PostAsync(relativeUri, content)
                                      .ConfigureAwait(false);
            return response;
        }

        // GET any API endpoint; returns the HttpResponseMessage
        public async Task<HttpResponseMessage> GetAsync(string relativeUri)
        {
            var response = await _client
                                      .GetAsync(relativeUri)
                                      .ConfigureAwait(false);
            return response;
        }
    }
}
