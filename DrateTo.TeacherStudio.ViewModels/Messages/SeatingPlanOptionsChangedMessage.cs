namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the seating plan options changed.
    /// </summary>
    public class SeatingPlanOptionsChangedMessage : MessageBase
    {
    }
}
