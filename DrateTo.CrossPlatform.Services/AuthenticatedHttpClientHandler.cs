/*
 * Wraps HTTP sending so that each outgoing request that already carries an Authorization header
 * gets its credential value replaced by a freshly fetched token before the base handler sends it.
 * Requests without that header pass through unchanged.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    public class AuthenticatedHttpClientHandler : HttpClientHandler
    {
        private readonly Func<Task<string>> getToken;

        public AuthenticatedHttpClientHandler(Func<Task<string>> getToken)
        {
            // Ensure the token retrieval delegate is provided
            if (getToken == null)
                throw new ArgumentNullException(nameof(getToken));
            this.getToken = getToken;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Set the authorization header with the token value
            var auth = request.Headers.Authorization;

            // Only the scheme of the existing header is kept, so a caller marks a request as
            // needing a token by setting, for example, a Bearer header with any placeholder value.
            if (auth != null)
            {
                var token = await getToken().ConfigureAwait(false);
                request.Headers.Authorization = new AuthenticationHeaderValue(auth.Scheme, token);
            }

            // Send the request using the base class's SendAsync method
            var result = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            await result.Content.ReadAsStringAsync();

            return result;
        }
    }
}
