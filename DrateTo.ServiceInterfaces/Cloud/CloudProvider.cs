namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// The outside service behind a sync or calendar provider. The value is stored as an int in the
    /// CloudProvider and CalendarProvider settings, whose default 0 selects the Microsoft account
    /// (OneDrive for sync, Outlook for the calendar). The aliases name the same provider as seen
    /// from the sync, calendar and sign-in code.
    /// </summary>
    public enum CloudProvider
    {
        None = -1,
        OneDrive = 0,
        Microsoft = OneDrive,
        Outlook = OneDrive,
        GoogleV2 = 1,
        GoogleAlt = GoogleV2,
        Google = 2,
        GoogleDrive = Google,
        WebDav = 3,
        Untis = 4,
        GoogleOAuth2 = 5
    }
}
