namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the sync status changed.
    /// </summary>
    public class UpdateSyncStatusMessage : MessageBase
    {
    }
}
