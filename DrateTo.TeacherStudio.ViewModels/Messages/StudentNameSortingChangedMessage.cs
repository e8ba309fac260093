namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the sorting of student names changed.
    /// </summary>
    public class StudentNameSortingChangedMessage : MessageBase
    {
    }
}
