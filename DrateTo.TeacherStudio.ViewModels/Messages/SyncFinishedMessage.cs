namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a sync finished.
    /// </summary>
    public class SyncFinishedMessage : MessageBase
    {
    }
}
