using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Signs in to an OAuth provider, finishes a sign-in from its response and refreshes the
    /// access token; tokens are kept per login cause.
    /// </summary>
    public interface IOauthLoginService
    {
        Task Login(IOAuthService oauthService, OAuthLoginCause cause);
        Task<bool> ContinueOAuthLogin(IOAuthService oauthService, WebAuthenticationResponse response, OAuthLoginCause cause);
        Task<bool> RefreshAccessToken(IOAuthService oauthService, OAuthLoginCause cause);
    }
}
