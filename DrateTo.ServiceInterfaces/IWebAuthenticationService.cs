/*
 * Runs an OAuth sign-in in two ways. AuthenticateAsync does it in one call. LaunchBrowserLogin
 * opens the browser, and ParseResponse later reads the redirect URI. The state and code verifier
 * that LaunchBrowserLogin returns must be kept and passed to ParseResponse.
 */
using System;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IWebAuthenticationService
    {
        Task<WebAuthenticationResponse> AuthenticateAsync(
            WebAuthenticationOptions webAuthenticationOptions, string authorizeUrl, string clientId, string clientSecret, string redirectUri,
            string callbackUri, string accessTokenUrl, string scope, Func<string, string> parseResponse, bool isUsingNativeUI = false);

        Task<(bool result, string state, string codeVerifier)> LaunchBrowserLogin(string authorizeUrl, string clientId, string clientSecret, string redirectUri,
            string callbackUri, string accessTokenUrl, string scope);

        WebAuthenticationResponse ParseResponse(Uri uri, string state, string codeVerifier);
        (string state, string codeVerifier, string codeChallenge, string codeChallengeMethod) CreatePkceVerifiers();
    }
}
