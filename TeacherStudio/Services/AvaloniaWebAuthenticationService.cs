/*
 * Runs OAuth authorization-code sign-in through Avalonia's WebAuthenticationBroker on the app's
 * top-level window. AuthenticateAsync awaits the broker and pulls the code out of the callback URI
 * with the caller's parser. LaunchBrowserLogin instead builds a PKCE request and returns its state
 * and verifier at once, while the broker's callback URI later reaches
 * App.ActivatableApplicationLifetimeOnActivated on the UI thread. ParseResponse then checks such a
 * callback against the stored state and pairs the code with the verifier.
 */
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using Avalonia.Platform.Storage;
using DrateTo.ServiceInterfaces;
using System.Net;
using System.Security.Cryptography;
using System.Text;
namespace TeacherStudio.Services;

/// <summary>
/// Authenticate via web browser
/// </summary>
public class AvaloniaWebAuthenticationService : IWebAuthenticationService
{
    private readonly IAvaloniaTopLevelService _avaloniaTopLevelService;
    private readonly IPlatformService _platformService;

    public AvaloniaWebAuthenticationService(IAvaloniaTopLevelService AvaloniaTopLevelService, IPlatformService PlatformService)
    {
        _avaloniaTopLevelService = AvaloniaTopLevelService;
        _platformService = PlatformService;
    }

    public async Task<WebAuthenticationResponse> AuthenticateAsync(
        WebAuthenticationOptions webAuthenticationOptions,
        string authorizeUrl,
        string clientId,
        string clientSecret,
        string redirectUri,
        string callbackUri,
        string accessTokenUrl,
        string scope,
        Func<string, string> parseResponse,
        bool isUsingNativeUI = false)
    {
        // after the user completes the authorization sequence, the website redirects the authorization code to the specified
        // redirect_uri, with code and redirect_uri as query parameters
        var escapedScope = Uri.EscapeDataString(scope);
        var escapedRedirectUrl = Uri.EscapeDataString(redirectUri);
        // access_type=offline is sent along with the response type, scope, client id and redirect
        // URI; the scope and the redirect URI are escaped.
        var url = $"{authorizeUrl}?response_type=code"
            + "&access_type=offline"
            + $"&scope={escapedScope}"
            + $"&client_id={clientId}"
            + $"&redirect_uri={escapedRedirectUrl}";
        // On non-mobile platforms the broker is asked to prefer a native web dialog.
        var authResult = await WebAuthenticationBroker.AuthenticateAsync(_avaloniaTopLevelService.TopLevel, new(
            new Uri(url),
            new Uri(redirectUri))
            {
                PreferNativeWebDialog = !_platformService.IsMobile,
            });

        var code = string.Empty;
        // Without a parser the code stays empty and the method reports failure; an empty string
        // returned by the parser is treated the same way.
        if (parseResponse != null)
            code = parseResponse(authResult.CallbackUri.ToString());
        if (string.IsNullOrEmpty(code))
        {
            return new WebAuthenticationResponse
            {
                IsAuthenticated = false,
                Error = "Authorization code not found in callback response."
            };
        }
        else
        {
            return new WebAuthenticationResponse
            {
                IsAuthenticated = true,
                Code = code,
                ResponseType = WebAuthenticationResponseType.Code
            };
        }
    }

    /// <summary>
    /// Sends the authorize request with a fresh state and PKCE challenge through the sign-in broker;
    /// its redirect comes back to the program the way a browser's return link does (the App's link
    /// activation), whose handler redeems the code with the state and verifier returned here.
    /// </summary>
    public async Task<(bool result, string state, string codeVerifier)> LaunchBrowserLogin(string authorizeUrl, string clientId, string clientSecret,
        string redirectUri, string callbackUri, string accessTokenUrl, string scope)
    {
        // A fresh state and verifier are made on each call; the caller must keep both to check and
        // redeem the callback later.
        var (state, codeVerifier, codeChallenge, codeChallengeMethod) = CreatePkceVerifiers();
        var url = $"{authorizeUrl}?response_type=code"
            + $"&scope={Uri.EscapeDataString(scope)}"
            + $"&client_id={clientId}"
            + $"&redirect_uri={Uri.EscapeDataString(redirectUri)}"
            + $"&state={state}"
            + $"&code_challenge={codeChallenge}"
            + $"&code_challenge_method={codeChallengeMethod}";
        // The broker task is not awaited, so this method returns before the user has finished
        // signing in.
        var broker = WebAuthenticationBroker.AuthenticateAsync(_avaloniaTopLevelService.TopLevel, new(new Uri(url), new Uri(redirectUri)));
        // The continuation runs only when the broker completes successfully, so a cancelled or
        // faulted sign-in posts nothing. The handler call is posted to the UI thread because a
        // continuation may run on a thread-pool thread.
        _ = broker.ContinueWith(task => Dispatcher.UIThread.Post(() =>
                App.ActivatableApplicationLifetimeOnActivated(null, new ProtocolActivatedEventArgs(task.Result.CallbackUri))),
            TaskContinuationOptions.OnlyOnRanToCompletion);
        // The result is always true; whether the sign-in itself succeeded shows up only through
        // the activation handler.
        return (true, state, codeVerifier);
    }

    /// <summary>
    /// The state comes from 16 random bytes (22 characters) and the verifier from 32 random bytes
    /// (43 characters). The challenge is the SHA-256 hash of the verifier's ASCII text,
    /// Base64Url-encoded to 43 characters, with method S256.
    /// </summary>
    public (string state, string codeVerifier, string codeChallenge, string codeChallengeMethod) CreatePkceVerifiers()
    {
        var state = GenerateRandomBase64UrlString(16);
        var codeVerifier = GenerateRandomBase64UrlString(32);

        using (var sha256 = SHA256.Create())
        {
            var challengeBytes = sha256.ComputeHash(Encoding.ASCII.GetBytes(codeVerifier));
            var codeChallenge = Base64UrlEncode(challengeBytes);
            var codeChallengeMethod = "S256";

            return (state, codeVerifier, codeChallenge, codeChallengeMethod);
        }
    }

    private static string GenerateRandomBase64UrlString(int numBytes)
    {
        var bytes = new byte[numBytes];
        RandomNumberGenerator.Fill(bytes);
        return Base64UrlEncode(bytes);
    }

    /// <summary>
    /// Produces standard Base64 with the trailing '=' padding cut off, and with '+' and '/'
    /// replaced by '-' and '_' so the text fits in a URL query. For example, 16 bytes give 24
    /// characters ending in two '=', which leaves 22.
    /// </summary>
    private static string Base64UrlEncode(byte[] input)
    {
        return Convert.ToBase64String(input)
            .Split('=')[0]
            .Replace('+', '-')
            .Replace('/', '_');
    }

    /// <summary>
    /// Checks a redirect URI in order: an error parameter comes first, then a missing code, then a
    /// missing or different state, checked only when state is given. If none of these apply, it
    /// succeeds with the code and the caller's verifier.
    /// </summary>
    public WebAuthenticationResponse? ParseResponse(Uri uri, string? state = null, string? codeVerifier = null)
    {
        var query = uri.Query;
        // Query starts with '?', which Substring(1) drops. Each pair is split at '=' and its value
        // is unescaped, so a pair without '=', a repeated name or an empty query throws.
        var nameValueCollection = query.Substring(1)
            .Split('&')
            .ToDictionary(
                c => c.Split('=')[0],
                c => Uri.UnescapeDataString(c.Split('=')[1]));

        // Declared here so that the TryGetValue in the second branch can fill it for the success
        // result.
        string code = null;
        if (nameValueCollection.TryGetValue("error", out string error))
        {
            var result = new WebAuthenticationResponse
            {
                IsAuthenticated = false,
                Error = "OAuth Authorization Error: " + error
            };

            // The description, when present, is added on a second line of the error text.
            if (nameValueCollection.ContainsKey("error_description"))
                result.Error += "\n" + nameValueCollection["error_description"];

            return result;
        }
        else if (!nameValueCollection.TryGetValue("code", out code))
        {
            return new WebAuthenticationResponse
            {
                IsAuthenticated = false,
                Error = "Malformed authorization response: " + query
            };
        }
        else if (!string.IsNullOrEmpty(state)
            && (!nameValueCollection.TryGetValue("state", out string receivedState)
                || receivedState != state))
        {
            // When the state parameter is absent, receivedState is null and the message ends
            // without a value.
            return new WebAuthenticationResponse
            {
                IsAuthenticated = false,
                Error = "Received request with invalid state: " + receivedState
            };
        }

        return new WebAuthenticationResponse
        {
            IsAuthenticated = true,
            Code = code,
            CodeVerifier = codeVerifier
        };
    }
}
