using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A provider signed in through OAuth: its endpoints, the token request forms and the
    /// interactive sign-in.
    /// </summary>
    public interface IOAuthService
    {
        string AccessToken { get; set; }
        string ClientId { get; }
        string TokenUri { get; }
        string RedirectUri { get; }
        Dictionary<string, string> GetAccessTokenForm(OAuthLoginCause cause, string code);
        Dictionary<string, string> GetRefreshTokenForm(OAuthLoginCause cause, string refreshToken);
        Task<(WebAuthenticationResponse response, string? state, string? codeVerifier)> PerformLogin(OAuthLoginCause cause);
    }
}
