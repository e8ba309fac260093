namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when grading keys were added, changed or deleted.
    /// </summary>
    public class GradingKeysChangedMessage : MessageBase
    {
    }
}
