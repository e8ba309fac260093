namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the grades table was shown or hidden.
    /// </summary>
    public class ToggleShowGradesTableMessage : MessageBase
    {
    }
}
