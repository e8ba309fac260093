namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the seating plan was shown or hidden.
    /// </summary>
    public class ToggleShowSeatingPlanMessage : MessageBase
    {
    }
}
