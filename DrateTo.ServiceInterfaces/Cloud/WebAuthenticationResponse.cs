namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Result of a browser sign-in: either an authorization code (with the PKCE verifier of the same
    /// login) or tokens, as ResponseType says; Error tells why IsAuthenticated is false.
    /// </summary>
    public class WebAuthenticationResponse
    {
        public bool IsAuthenticated { get; set; }
        public WebAuthenticationResponseType ResponseType { get; set; }
        public string Code { get; set; }
        public string? CodeVerifier { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string Error { get; set; }
    }
}
