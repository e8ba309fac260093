/*
 * Supplies the Microsoft identity platform settings for OAuth sign-in: endpoints, client id,
 * redirect URI and the scopes for each login cause. It also builds the form bodies for a code
 * exchange and a token refresh. PerformLogin runs the browser sign-in through the web
 * authentication service with the scopes for the cause and extracts the authorization code from
 * the redirect URI.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Net.Http.Headers;

namespace DrateTo.CrossPlatform.Services;

public class MicrosoftCloudService : CloudService, IOAuthService
{
    private readonly IWebAuthenticationService _webAuthenticationService;
    private readonly IPlatformService _platformService;

    public MicrosoftCloudService(IWebAuthenticationService webAuthenticationService, IPlatformService platformService, ILogger<CloudService> logger) : base(logger)
    {
        _webAuthenticationService = webAuthenticationService;
        _platformService = platformService;
    }

    public IPlatformService PlatformService => _platformService;
    public CloudProvider CloudProvider => CloudProvider.OneDrive;
    public string ClientId => "YOUR_MICROSOFT_CLIENT_ID";
    public string AuthorizeUri => ServiceEndpoints.Map("https://login.microsoftonline.com/common/oauth2/v2.0/authorize");
    public string TokenUri => ServiceEndpoints.Map("https://login.microsoftonline.com/common/oauth2/v2.0/token");
    public string RedirectUri => "teacherstudioplus://msftlogin";
    /// <summary>
    /// The app's redirect URI is embedded as post_logout_redirect_uri.
    /// </summary>
    public string RevokeUri => ServiceEndpoints.Map($"https://login.microsoftonline.com/common/oauth2/v2.0/logout?post_logout_redirect_uri={RedirectUri}");
    public string AuthDataScheme => $"teacherstudio";
    public bool IsOAuth => true;

    public string DisplayName => Resources.MicrosoftAccount;
    public string AccountDisplayName => Resources.MicrosoftAccountShortDisplayName;

    /// <summary>
    /// Form for exchanging an authorization code. Scope comes from the cause, so passing the same
    /// cause as at login keeps the requested scopes the same.
    /// </summary>
    public Dictionary<string, string> GetAccessTokenForm(OAuthLoginCause cause, string code)
    {
        return new Dictionary<string, string>()
                {
                    { "client_id", ClientId },
                    { "scope", GetScopes(cause) },
                    { "code", code },
                    { "redirect_uri", RedirectUri },
                    { "grant_type", "authorization_code" }
                };
    }

    /// <summary>
    /// Creates fresh values with CreatePkceVerifiers on each call: Item1 goes in as state, Item3 as
    /// code_challenge and Item4 as code_challenge_method. Item2 is not sent.
    /// </summary>
    public Dictionary<string, string> GetRefreshTokenForm(OAuthLoginCause cause, string refreshToken)
    {
        var pkceVerifiers = _webAuthenticationService.CreatePkceVerifiers();
        return new Dictionary<string, string>()
                {
                    { "client_id", ClientId },
                    { "grant_type", "refresh_token" },
                    { "refresh_token", refreshToken },
                    { "state", pkceVerifiers.Item1 },
                    { "code_challenge", pkceVerifiers.Item3 },
                    { "code_challenge_method", pkceVerifiers.Item4 },
                    { "scope", GetScopes(cause) }
                };
    }

    /// <summary>
    /// Returns a space-separated scope list per cause. Each list includes offline_access, which
    /// asks the platform for a refresh token. Any other cause gives an empty string.
    /// </summary>
    public string GetScopes(OAuthLoginCause cause)
    {
        switch (cause)
        {
            case OAuthLoginCause.Sync:
                return $"user.read files.readwrite files.read.all sites.read.all offline_access";

            case OAuthLoginCause.Notes:
                return $"notes.read notes.read.all sites.read.all sites.readwrite.all team.readbasic.all offline_access";

            case OAuthLoginCause.Schedule:
                return $"calendars.read offline_access";

            default:
                return string.Empty;
        }
    }

    public virtual async Task<(WebAuthenticationResponse response, string? state, string? codeVerifier)> PerformLogin(OAuthLoginCause cause)
    {
        // Step 1: Obtain authorization code
        string permissions = GetScopes(cause);
        // The code is extracted by the first delimiter that matches: text between ?code= and &lc=
        // if &lc is present, else up to &session_state=, else everything after ?code=. Example:
        // ...?code=abc&session_state=xyz gives abc.
        var result = await _webAuthenticationService.AuthenticateAsync(
            WebAuthenticationOptions.None,
            AuthorizeUri,
            ClientId,
            string.Empty,
            RedirectUri,
            RedirectUri,
            TokenUri,
            permissions,
            uri =>
                    uri.Contains("&lc") ? uri.ToString().Between("?code=", "&lc=") : uri.Contains("&session_state") ? uri.ToString().Between("?code=", "&session_state=") : uri.ToString().From("?code="),
            false);

        // The code verifier is returned so a caller can finish or repeat the token exchange; the
        // broker finishes the sign-in here, so there is no login state to keep.
        return (result, null, result.CodeVerifier);
    }
    /// <summary>
    /// Maps the interface property onto the inherited AccessToken.
    /// </summary>
    string IOAuthService.AccessToken { get => AccessToken; set => AccessToken = value; }
}
