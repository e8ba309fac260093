namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks student lists to clear the selection of every student.
    /// </summary>
    public class DeselectAllStudentsMessage : MessageBase
    {
    }
}
