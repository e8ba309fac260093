// Stand-in for the Google and Microsoft sign-in servers (OAuth 2 authorize, token, revoke and logout):
// authorize approves at once and redirects to the given redirect URI with a code; token trades a code or a
// refresh token for tokens; the cloud stand-ins accept only access tokens handed out here.
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer;

public class OAuthTokens
{
    private readonly string _file;
    private readonly object _lock = new();
    private readonly State _state;

    public OAuthTokens(string dataFolder)
    {
        _file = Path.Combine(dataFolder, "oauth-tokens.json");
        _state = File.Exists(_file) ? JsonSerializer.Deserialize<State>(File.ReadAllText(_file)) ?? new State() : new State();
    }

    public class State
    {
        public Dictionary<string, string> Codes { get; set; } = new();
        public HashSet<string> AccessTokens { get; set; } = new();
        public HashSet<string> RefreshTokens { get; set; } = new();
    }

    private static string NewValue() => Convert.ToHexString(Guid.NewGuid().ToByteArray()).ToLowerInvariant();

    public string NewCode(string clientId)
    {
        lock (_lock)
        {
            var code = NewValue();
            _state.Codes[code] = clientId ?? string.Empty;
            Save();
            return code;
        }
    }

    /// <summary>Redeems a code (once) or a known refresh token; null when neither is valid.</summary>
    public (string access, string refresh)? Redeem(string grantType, string code, string refreshToken)
    {
        lock (_lock)
        {
            string refresh;
            if (grantType == "authorization_code" && code != null && _state.Codes.Remove(code))
                refresh = NewValue();
            else if (grantType == "refresh_token" && refreshToken != null && _state.RefreshTokens.Contains(refreshToken))
                refresh = refreshToken;
            else
                return null;

            var access = NewValue();
            _state.AccessTokens.Add(access);
            _state.RefreshTokens.Add(refresh);
            Save();
            return (access, refresh);
        }
    }

    public void Revoke(string token)
    {
        lock (_lock)
        {
            if (token != null && (_state.AccessTokens.Remove(token) | _state.RefreshTokens.Remove(token)))
                Save();
        }
    }

    public bool IsAuthorized(HttpRequest request)
    {
        var header = request.Headers.Authorization.ToString();
        if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            return false;
        lock (_lock)
            return _state.AccessTokens.Contains(header.Substring(7).Trim());
    }

    private void Save() => File.WriteAllText(_file, JsonSerializer.Serialize(_state));
}

public static class OAuthEndpoints
{
    public static void Map(WebApplication app, OAuthTokens tokens)
    {
        // Google: .../o/oauth2/v2/auth, token at www.googleapis.com/oauth2/v4/token, revoke .../o/oauth2/revoke.
        app.MapGet("/accounts.google.com/o/oauth2/v2/auth", (HttpRequest request) => Authorize(request, tokens, "scope"));
        app.MapPost("/www.googleapis.com/oauth2/v4/token", (HttpRequest request) => Token(request, tokens));
        app.MapPost("/accounts.google.com/o/oauth2/revoke", async (HttpRequest request) =>
        {
            var token = request.HasFormContentType ? (await request.ReadFormAsync())["token"].ToString() : request.Query["token"].ToString();
            tokens.Revoke(token);
            // Always 200 in this stub, even for an unknown token, where Google's revoke endpoint
            // answers 400.
            return Results.Ok();
        });

        // Microsoft: login.microsoftonline.com/common/oauth2/v2.0/{authorize,token,logout}; login.live.com logout.
        app.MapGet("/login.microsoftonline.com/common/oauth2/v2.0/authorize", (HttpRequest request) => Authorize(request, tokens, "session_state"));
        app.MapPost("/login.microsoftonline.com/common/oauth2/v2.0/token", (HttpRequest request) => Token(request, tokens));
        app.MapMethods("/login.microsoftonline.com/common/oauth2/v2.0/logout", new[] { "GET", "POST" }, () => Results.Ok());
        app.MapMethods("/login.live.com/oauth20_logout.srf", new[] { "GET", "POST" }, () => Results.Ok());
    }

    /// <summary>
    /// Approves the request: redirects to redirect_uri with the code first, then the provider's usual
    /// next parameter (Google's scope, Microsoft's session_state) and the state the caller sent.
    /// </summary>
    private static IResult Authorize(HttpRequest request, OAuthTokens tokens, string nextParameter)
    {
        var redirectUri = request.Query["redirect_uri"].ToString();
        if (request.Query["response_type"] != "code" || string.IsNullOrEmpty(redirectUri) || string.IsNullOrEmpty(request.Query["client_id"]))
            return Results.BadRequest(new { error = "invalid_request" });

        var code = tokens.NewCode(request.Query["client_id"]);
        var nextValue = nextParameter == "scope" ? request.Query["scope"].ToString() : Guid.NewGuid().ToString();
        var location = redirectUri + (redirectUri.Contains('?') ? "&" : "?") + "code=" + code
                       + "&" + nextParameter + "=" + Uri.EscapeDataString(nextValue);
        if (!string.IsNullOrEmpty(request.Query["state"]))
            location += "&state=" + Uri.EscapeDataString(request.Query["state"].ToString());
        return Results.Redirect(location);
    }

    private static async Task<IResult> Token(HttpRequest request, OAuthTokens tokens)
    {
        if (!request.HasFormContentType)
            return Results.BadRequest(new { error = "invalid_request" });
        var form = await request.ReadFormAsync();
        // Only grant_type, code and refresh_token are read; the client_id, client_secret,
        // redirect_uri and code_verifier that Google and Microsoft check are ignored, and codes
        // here never expire.
        var result = tokens.Redeem(form["grant_type"], form["code"], form["refresh_token"]);
        if (result == null)
            return Results.BadRequest(new { error = "invalid_grant" });
        // Expires_in says 3600, yet IsAuthorized accepts an access token until it is revoked; the
        // real servers stop accepting it once its lifetime ends.
        return Results.Json(new Dictionary<string, object>
        {
            ["access_token"] = result.Value.access,
            ["refresh_token"] = result.Value.refresh,
            ["token_type"] = "Bearer",
            ["expires_in"] = 3600,
        });
    }
}
