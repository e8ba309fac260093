namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a course was shown or hidden.
    /// </summary>
    public class ShowHideCourseMessage : MessageBase
    {
    }
}
