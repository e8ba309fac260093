namespace DrateTo.ServiceInterfaces
{
    //
    // Zusammenfassung:
    //     Represents the user's response when they are presented an application popup message
    //     dialog.
    public enum MessagingResult
    {
        None,
        OK,
        Cancel,
        /// <summary>
        /// Yes and No use 6 and 7 rather than continuing the sequence, so keep these numbers if
        /// values are cast.
        /// </summary>
        Yes = 6,
        No = 7
    }
}
