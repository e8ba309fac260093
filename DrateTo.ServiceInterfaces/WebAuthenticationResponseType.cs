namespace DrateTo.ServiceInterfaces
{
    //
    // Zusammenfassung:
    //     Specifies the type of information requested for a call to the ContinueWebAuthentication
    //     method.
    public enum WebAuthenticationResponseType
    {
        //
        // Zusammenfassung:
        //     A authentication code.
        Code,
        //
        // Zusammenfassung:
        //     An access token.
        AccessToken,
        //
        // Zusammenfassung:
        //     A refresh token.
        RefreshToken
    }
}
