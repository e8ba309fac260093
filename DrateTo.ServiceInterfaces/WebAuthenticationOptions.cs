using System;

namespace DrateTo.ServiceInterfaces
{
    //
    // Zusammenfassung:
    //     Specifies the behavior of the NotifyCommunicationsApp_AuthenticationRequestedAsync
    //     method.
    [Flags]
    public enum WebAuthenticationOptions : uint
    {
        //
        // Zusammenfassung:
        //     There are no special options associated with this operation.
        None = 0x0u,
        //
        // Zusammenfassung:
        //     The authentication request should happen without displaying any UI.
        SilentMode = 0x1u,
        //
        // Zusammenfassung:
        //     An appropriate title should be set on the WebAuthenticationBroker object represented
        //     by targetAppWebAuthBroker. The title member should be set to your organization's
        //     name, your app’s name, or a name indicating the remote service the your app is
        //     accessing. The title member should not be the name of a technology, such as OAuth.
        UseTitle = 0x2u,
        //
        // Remarks:
        //     For example, use this option when the remote service to which your app is connecting
        //     requires an HTTP POST instead of an HTTP GET as the usual method for requesting authentication.
        UseHttpPost = 0x4u,

        //
        // Remarks:
        //     Use this option when the remote service to which your app is connecting requires/allows
        //     a user to authenticate over the company network.
        UseCorporateNetwork = 0x8u
    }
}
