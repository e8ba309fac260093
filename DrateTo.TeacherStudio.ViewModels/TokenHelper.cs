/*
 * Trades an OAuth authorization code or a refresh token for tokens by posting form data to the
 * token endpoint that an IOAuthService supplies. Both public methods build their form through that
 * service and pass it to DetermineTokens, which sends the request and reads the JSON reply.
 * Callers always get back a tuple with a success flag rather than an exception, and a failure
 * carries empty strings.
 */
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

using System;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Text;
using System.Reflection;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Localization;
using System.Security.Cryptography;
using System.Text.Json;

using Thread = System.Threading.Thread;
using System.Net.Http;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class TokenHelper
    {
        private IDispatcherService _dispatcherService;
        private INavigationService _navigationService;
        private IPlatformService _platformService;
        private IWebAuthenticationService _webAuthenticationService;
        private ITeacherStudioSettingsService _settingsService;

        public TokenHelper(IDispatcherService dispatcherService, INavigationService navigationService, IPlatformService platformService, IWebAuthenticationService webAuthenticationService, ITeacherStudioSettingsService settingsService)
        {
            _dispatcherService = dispatcherService;
            _navigationService = navigationService;
            _platformService = platformService;
            _webAuthenticationService = webAuthenticationService;
            _settingsService = settingsService;
        }
        /// <summary>
        /// Each call creates a new HttpClient and disposes it afterwards. Success needs a 2xx
        /// status and an access_token property; a missing access_token makes GetProperty throw, and
        /// the catch turns that into the failure tuple, as it does for network errors and JSON that
        /// cannot be parsed. When the reply has no refresh_token, the refresh token stored in
        /// settings is returned, so a server that does not issue a new one leaves the current token
        /// in use.
        /// </summary>
        private async Task<(bool success, string refreshToken, string accessToken)> DetermineTokens(string accessTokenUri, HttpContent content)
        {
            using HttpClient httpClient = new HttpClient();
            try
            {
                HttpResponseMessage response = await httpClient.PostAsync(accessTokenUri, content);

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    var result = JsonDocument.Parse(responseContent);

                    string refreshToken = result.RootElement.TryGetProperty("refresh_token", out var refreshTokenElement) ? refreshTokenElement.GetString() : _settingsService.RefreshToken;
                    string accessToken = result.RootElement.GetProperty("access_token").GetString();

                    return (true, refreshToken, accessToken);
                }
            }
            catch (Exception ex)
            {
                // Diese Exception ist hier korrekt, da bei einem Fehlschlag ein anderer Vorgang versucht wird (ganz normal)

            }

            // Reached for a non-success status code and for any exception.
            return (false, string.Empty, string.Empty);
        }

        public async Task<(bool success, string refreshToken, string accessToken)> AcquireAcessToken(IOAuthService oauthService, OAuthLoginCause cause, string code, string codeVerifier)
        {
            var clientId = oauthService.ClientId;
            var redirectUri = oauthService.RedirectUri;
            var accessTokenUri = oauthService.TokenUri;

            // Create a web request to the access token endpoint
            var formData = oauthService.GetAccessTokenForm(cause, code);
            // code_verifier is added only when a verifier was given, so a flow without PKCE posts
            // the form exactly as the OAuth service built it.
            if ( ! string.IsNullOrEmpty(codeVerifier))
            {
                formData.Add("code_verifier", codeVerifier);
            }

            var content = new FormUrlEncodedContent(formData);

            return await DetermineTokens(accessTokenUri, content);
        }

        public async Task<(bool success, string refreshToken, string accessToken)> RefreshAccessToken(IOAuthService oauthService, OAuthLoginCause cause, string refreshToken)
        {
            // A null or empty refresh token gives the failure tuple without any request. Otherwise
            // new PKCE verifiers are created before the refresh form is built and posted.
            if (!string.IsNullOrEmpty(refreshToken))
            {
                _webAuthenticationService.CreatePkceVerifiers();

                // Create a web request to the access token endpoint
                var formData = oauthService.GetRefreshTokenForm(cause, refreshToken);
                var content = new FormUrlEncodedContent(formData);

                return await DetermineTokens(oauthService.TokenUri, content);
            }

            return (false, string.Empty, string.Empty);
        }
    }
}
