using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform
{
    /// <summary>
    /// Writes each request's method and address and the answer's status code to the debug output.
    /// With no inner handler given, requests go out through a plain HttpClientHandler.
    /// </summary>
    public class HttpLoggingHandler : DelegatingHandler
    {
        public HttpLoggingHandler(HttpMessageHandler? innerHandler) : base(innerHandler ?? new HttpClientHandler())
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Debug.WriteLine($"HTTP {request.Method} {request.RequestUri}");
            var response = await base.SendAsync(request, cancellationToken);
            Debug.WriteLine($"HTTP {(int)response.StatusCode} {request.Method} {request.RequestUri}");
            return response;
        }
    }
}
