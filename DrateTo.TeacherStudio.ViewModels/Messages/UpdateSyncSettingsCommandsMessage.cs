namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the sync settings to refresh whether their commands can run.
    /// </summary>
    public class UpdateSyncSettingsCommandsMessage : MessageBase
    {
    }
}
