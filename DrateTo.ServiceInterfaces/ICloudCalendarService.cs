using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A calendar provider whose browser sign-in is finished from the redirect uri.
    /// </summary>
    public interface ICloudCalendarService
    {
        WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier);
    }
}
