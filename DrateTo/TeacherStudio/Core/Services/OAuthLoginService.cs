/*
 * Runs OAuth sign-in and access-token refresh for any IOAuthService. Login runs the provider's
 * interactive login, saves the cause, state and code verifier in settings, then hands the response
 * to ContinueOAuthLogin. ContinueOAuthLogin either exchanges a code through TokenHelper or takes a
 * ready access token. RefreshAccessToken reuses a recent token or trades the stored refresh token
 * for a new one. Refresh tokens are kept in one setting per cause, and every outcome is reported
 * to ISyncState.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using ServiceInterfaces.Cloud;

namespace TeacherStudio.Core.Services;

public class OAuthLoginService : IOauthLoginService
{
    private ITeacherStudioSettingsService settingsService;
    private ISyncState syncState;
    private TokenHelper tokenHelper;
    private IMessageBoxService messageBoxService;
    private ILogger<OAuthLoginService> logger;

    public OAuthLoginService(
        ITeacherStudioSettingsService settingsService,
        ISyncState syncState,
        TokenHelper tokenHelper,
        IMessageBoxService messageBoxService,
        ILogger<OAuthLoginService> logger)
    {
        this.settingsService = settingsService;
        this.syncState = syncState;
        this.tokenHelper = tokenHelper;
        this.messageBoxService = messageBoxService;
        this.logger = logger;
    }

    /// <summary>
    /// A cancelled login is reported silently and any other exception through SignInFailed; in both
    /// cases response stays null, so nothing after the try runs.
    /// </summary>
    public async Task Login(IOAuthService oauthService, OAuthLoginCause cause)
    {
        WebAuthenticationResponse? response = null;
        try
        {
            var (loginResponse, state, codeVerifier) = await oauthService.PerformLogin(cause);
            response = loginResponse;
            // Settings change only after PerformLogin returns, so a failed login keeps the
            // previous cause, state and verifier.
            this.settingsService.OAuthLoginCause = (int)cause;
            this.settingsService.OAuthLoginState = state;
            this.settingsService.OAuthLoginCodeVerifier = codeVerifier;
        }
        catch (TaskCanceledException)
        {
            this.syncState.SignInFailedSilent();
        }
        catch (Exception ex)
        {
            await this.syncState.SignInFailed(ex.Message);
        }

        // This is in event handler in Avalonia
        if (response is not null)
        {
            await ContinueOAuthLogin(oauthService, response, cause);
            // The state is cleared to an empty string whether or not the continuation succeeded;
            // the cause and verifier stay stored.
            this.settingsService.OAuthLoginState = string.Empty;
        }
    }

    /// <summary>
    /// Returns true only for an authenticated response whose token step throws nothing. A refused
    /// exchange surfaces as the InvalidOperationException from AquireAccessToken and ends in
    /// SignInFailed and false.
    /// </summary>
    public async Task<bool> ContinueOAuthLogin(IOAuthService oauthService, WebAuthenticationResponse response, OAuthLoginCause cause)
    {
        try
        {
            if (response.IsAuthenticated)
            {
                switch (response.ResponseType)
                {
                    case WebAuthenticationResponseType.Code:
                        await AquireAccessToken(oauthService, response.Code!, response.CodeVerifier, cause); // There is no chance of null here
                        break;
                    case WebAuthenticationResponseType.AccessToken:
                        // The tokens arrive with the response and are stored directly; an empty
                        // refresh token keeps the saved one.
                        oauthService.AccessToken = response.AccessToken!; // It cannot be null or empty or not authenticated
                        this.UpdateRefreshToken(cause, response.RefreshToken!);
                        break;
                }

                // The account name is fetched only for drive services whose provider is exactly
                // CloudProvider.Google.
                if (oauthService is ICloudDriveService cloudDriveService && cloudDriveService.CloudProvider == CloudProvider.Google)
                    this.settingsService.CloudUserName = await cloudDriveService.GetUserName();

                this.syncState.SignInSuccessful(cause);

                return true;
            }
            else
            {
                this.logger.LogInformation(Resources.SyncLoginFailed + (response?.Error ?? "WebAuthenticationResponse is null"));
                // On Android the error is only logged; elsewhere it is also shown in a message
                // box.
                if (!OperatingSystem.IsAndroid())
                    await this.messageBoxService.ShowAsync(response?.Error ?? "WebAuthenticationResponse is null", Resources.SyncLoginFailed);
            }
        }
        catch (Exception ex)
        {
            await this.syncState.SignInFailed(ex.Message);
        }

        return false;
    }

    private async Task AquireAccessToken(IOAuthService oauthService, string code, string? codeVerifier, OAuthLoginCause cause)
    {
        // if signed in, aquire new access token to use
        (var isAuthenticated, var refreshToken, var accessToken) = await this.tokenHelper.AcquireAcessToken(oauthService, cause, code, codeVerifier);
        // SignInSuccessful only runs when the exchange says so, but the access and refresh tokens
        // are stored either way; an empty refresh token leaves the saved one unchanged. A refused
        // exchange then throws, so the sign-in is reported as failed.
        if (isAuthenticated)
            this.syncState.SignInSuccessful(cause);

        oauthService.AccessToken = accessToken;
        this.UpdateRefreshToken(cause, refreshToken);
        if (!isAuthenticated)
            throw new InvalidOperationException(Resources.SyncLoginFailed);
    }

    /// <summary>
    /// Example: with an access token set and the last refresh 59 minutes ago, it reports success
    /// and returns true without a request; at 60 minutes or with an empty token it refreshes.
    /// WebDAV services return true without any token work.
    /// </summary>
    public async Task<bool> RefreshAccessToken(IOAuthService oauthService, OAuthLoginCause cause)
    {
        // Return if no need for refresh
        if (!string.IsNullOrEmpty(oauthService.AccessToken) && (DateTime.Now - this.settingsService.LastTokenRefreshDateTime) < TimeSpan.FromMinutes(60))
        {
            this.syncState.SignInSuccessful(cause);

            return true;
        }

        // Only support OAuth services
        if (oauthService is IWebDavService)
            return true;

        // Continue
        var refreshToken = string.Empty;
        // Reads the refresh token that UpdateRefreshToken stored for this cause; any other cause
        // sends an empty one.
        switch (cause)
        {
            case OAuthLoginCause.Sync:
                refreshToken = this.settingsService.RefreshToken;
                break;
            case OAuthLoginCause.Notes:
                refreshToken = this.settingsService.OneNoteRefreshToken;
                break;
            case OAuthLoginCause.Schedule:
                refreshToken = this.settingsService.CalendarRefreshToken;
                break;
        }

        (var isAuthenticated, var newRefreshToken, var accessToken) = await this.tokenHelper.RefreshAccessToken(oauthService, cause, refreshToken);
        // Success is reported only when the refresh authenticated, but the access token, timestamp
        // and any returned refresh token are stored either way.
        if (isAuthenticated)
            this.syncState.SignInSuccessful(cause);

        oauthService.AccessToken = accessToken;

        {
            this.settingsService.LastTokenRefreshDateTime = DateTime.Now; // token refresh must be from a new refresh otherwise the settings.RefreshToken will reauth
            this.UpdateRefreshToken(cause, newRefreshToken);
        }

        return isAuthenticated;
    }

    /// <summary>
    /// Sync maps to RefreshToken, Notes to OneNoteRefreshToken and Schedule to
    /// CalendarRefreshToken. A null or empty token changes nothing even for an unknown cause, while
    /// a non-empty token with another cause throws NotSupportedException.
    /// </summary>
    private void UpdateRefreshToken(OAuthLoginCause cause, string refreshToken)
    {
        // Google does not return a new refresh token everytime. Reasons and more info here:
        // https://developers.google.com/identity/protocols/oauth2#expiration
        // https://developers.google.com/identity/protocols/OAuth2WebServer#exchange-authorization-code
        // https://developers.google.com/identity/protocols/OAuth2WebServer#offline
        // Your refresh token is valid until the user revokes access, or the refresh token has expired.
        if (!string.IsNullOrEmpty(refreshToken))
            switch (cause)
            {
                case OAuthLoginCause.Sync:
                    this.settingsService.RefreshToken = refreshToken;
                    break;
                case OAuthLoginCause.Notes:
                    this.settingsService.OneNoteRefreshToken = refreshToken;
                    break;
                case OAuthLoginCause.Schedule:
                    this.settingsService.CalendarRefreshToken = refreshToken;
                    break;
                default:
                    throw new NotSupportedException("Unsupported OAuthLoginCause");
            }
    }
}
