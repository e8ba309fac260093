namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Stages of an HTTP request, spaced in steps of ten. Later stages have larger values, so
    /// stages can be compared by order.
    /// </summary>
    public enum TransferStage
    {
        //
        // Zusammenfassung:
        //     No request message is being processed.
        None = 0,
        //
        // Zusammenfassung:
        //     The system is detecting which proxy to use.
        DetectingProxy = 10,
        //
        // Zusammenfassung:
        //     The system is resolving the host name.
        ResolvingName = 20,
        //
        // Zusammenfassung:
        //     The system is connecting to the server.
        ConnectingToServer = 30,
        //
        // Zusammenfassung:
        //     The system is negotiating the Secure Sockets Layer (SSL) connection.
        NegotiatingSsl = 40,
        //
        // Zusammenfassung:
        //     The system is sending the HTTP headers.
        SendingHeaders = 50,
        //
        // Zusammenfassung:
        //     The system is sending the message body.
        SendingContent = 60,
        //
        // Zusammenfassung:
        //     The system is waiting for the server to send the response.
        WaitingForResponse = 70,
        //
        // Zusammenfassung:
        //     The system is receiving the HTTP headers.
        ReceivingHeaders = 80,
        //
        // Zusammenfassung:
        //     The system is receiving the message body.
        ReceivingContent = 90
    }
}
