namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the application goes to the background.
    /// </summary>
    public class SleepMessage : MessageBase
    {
    }
}
