namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the automatic sync state changed.
    /// </summary>
    public class UpdateAutoSyncMessage : MessageBase
    {
    }
}
