/*
 * Describes Google as an OAuth provider and runs its browser sign-in. GoogleCloudServicev2
 * supplies the client id, the authorize, token and revoke endpoints (each passed through
 * ServiceEndpoints.Map), the redirect URI and a scope for each OAuthLoginCause. It also builds the
 * form bodies for the code exchange and for token refresh. PerformLogin hands these values to
 * IWebAuthenticationService and returns the response with its code verifier, leaving the token
 * exchange to the caller. GoogleCloudServicev3 keeps all of this but swaps the client id and
 * narrows the Sync scope.
 */
using DrateTo.Common;
using DrateTo.CrossPlatform.Services;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace TeacherStudio.Core.Services;

public class GoogleCloudServicev2 : CloudService, IOAuthService
{
    private readonly IWebAuthenticationService webAuthenticationService;
    private readonly IPlatformService platformService;

    public GoogleCloudServicev2(
        IWebAuthenticationService webAuthenticationService,
        IPlatformService platformService,
        ILogger<CloudService> logger) : base(logger)
    {
        this.webAuthenticationService = webAuthenticationService;
        this.platformService = platformService;
    }

    protected IPlatformService PlatformService => this.platformService;

    /// <summary>
    /// GoogleCloudServicev3 does not override this, so both classes report GoogleV2.
    /// </summary>
    public virtual CloudProvider CloudProvider => CloudProvider.GoogleV2;

    public virtual string ClientId => "YOUR_GOOGLE_CLIENT_ID_V2.apps.googleusercontent.com";

    public string AuthorizeUri => ServiceEndpoints.Map("https://accounts.google.com/o/oauth2/v2/auth"); // https://developers.google.com/identity/protocols/OAuth2WebServer

    public string TokenUri => ServiceEndpoints.Map("https://www.googleapis.com/oauth2/v4/token");

    /// <summary>
    /// GetAccessTokenForm sends this same value, and an OAuth code exchange needs it to match the
    /// redirect the code was issued for.
    /// </summary>
    public string RedirectUri => "teacherstudioplus.ggllogin:/oauth2redirect";

    public string RevokeUri => ServiceEndpoints.Map("https://accounts.google.com/o/oauth2/revoke");

    public bool IsOAuth => true;

    public virtual string DisplayName => Resources.GoogleAccount;

    public string AccountDisplayName => Resources.GoogleAccountShortDisplayName;

    /// <summary>
    /// Builds the code-exchange body from the given code and this class's client id and redirect
    /// URI, with grant type authorization_code.
    /// </summary>
    public Dictionary<string, string> GetAccessTokenForm(OAuthLoginCause cause, string code)
    {
        // https://developers.google.com/identity/protocols/oauth2/native-app#offline
        // Explicitly remove client_secret from the request body since it is not used for apps using proof key for code exchange.
        return new()
        {
            { "code", code },
            { "client_id", this.ClientId },
            { "redirect_uri", this.RedirectUri },
            { "grant_type", "authorization_code" },
        };
    }

    public Dictionary<string, string> GetRefreshTokenForm(OAuthLoginCause cause, string refreshToken)
    {
        // Each call creates a fresh set of PKCE values; the state, challenge and challenge method
        // are sent next to the stored refresh token.
        var (state, codeVerifier, codeChallenge, codeChallengeMethod) = this.webAuthenticationService.CreatePkceVerifiers(); // See IWebAuthenticationService

        // https://developers.google.com/identity/protocols/oauth2/native-app#offline
        // Explicitly remove client_secret from the request body since it is not used for apps using proof key for code exchange.
        return new()
        {
            { "client_id", this.ClientId },
            { "grant_type", "refresh_token" },
            { "refresh_token", refreshToken },
            { "state", state },
            { "code_challenge", codeChallenge },
            { "code_challenge_method", codeChallengeMethod },
        };
    }

    /// <summary>
    /// Sync asks for full Drive access and Schedule for read-only Calendar; Notes throws
    /// NotSupportedException, and any other cause yields an empty string.
    /// </summary>
    public virtual string GetScopes(OAuthLoginCause cause)
    {
        return cause switch
        {
            OAuthLoginCause.Sync => "https://www.googleapis.com/auth/drive", // drive.appdata, drive.file, drive
            OAuthLoginCause.Notes => throw new NotSupportedException("Google Notes"),
            OAuthLoginCause.Schedule => "https://www.googleapis.com/auth/calendar.readonly",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Exceptions from GetScopes or AuthenticateAsync, including cancellation, are not caught here
    /// and reach the caller.
    /// </summary>
    public virtual async Task<(WebAuthenticationResponse response, string?state, string? codeVerifier)> PerformLogin(OAuthLoginCause cause)
    {
        // Scopes: Could not create a web authentication address: Invalid scope parameter value. The entire scope parameter value must be UTF8 and URL encoded with spaces encoded as '+'.
        var scopes = this.GetScopes(cause);

        // The final delegate picks the code out of the callback URI: one containing "&scope" is
        // read with Between over "?code=" and "&scope=", any other with From after "?code=".
        var response = await this.webAuthenticationService.AuthenticateAsync(
            WebAuthenticationOptions.None,
            this.AuthorizeUri,
            this.ClientId,
            string.Empty,
            this.RedirectUri,
            "https://accounts.google.com/o/oauth2/approval",
            this.TokenUri,
            scopes,
            uri => uri.Contains("&scope") ? uri.ToString().Between("?code=", "&scope=") : uri.ToString().From("?code="));

        // The broker finishes the sign-in here, so there is no login state to keep for a later
        // return link.
        return (response, null, response.CodeVerifier);
    }
}

public class GoogleCloudServicev3 : GoogleCloudServicev2
{
    public GoogleCloudServicev3(
        IWebAuthenticationService webAuthenticationService,
        IPlatformService platformService,
        ILogger<CloudService> logger) : base(webAuthenticationService, platformService, logger)
    {
    }

    /// <summary>
    /// Only this client id and the Sync scope differ from the base class; endpoints, redirect and
    /// the login flow are inherited.
    /// </summary>
    public override string ClientId => "YOUR_GOOGLE_CLIENT_ID_V3.apps.googleusercontent.com";

    /// <summary>
    /// Same mapping as the base, except that Sync requests only the Drive app-data scope.
    /// </summary>
    public override string GetScopes(OAuthLoginCause cause)
    {
        return cause switch
        {
            OAuthLoginCause.Sync => "https://www.googleapis.com/auth/drive.appdata",
            OAuthLoginCause.Notes => throw new NotSupportedException("Google Notes"),
            OAuthLoginCause.Schedule => "https://www.googleapis.com/auth/calendar.readonly",
            _ => string.Empty,
        };
    }
}
