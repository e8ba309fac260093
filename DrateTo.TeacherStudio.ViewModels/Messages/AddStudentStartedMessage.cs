namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when adding a student starts.
    /// </summary>
    public class AddStudentStartedMessage : MessageBase
    {
    }
}
