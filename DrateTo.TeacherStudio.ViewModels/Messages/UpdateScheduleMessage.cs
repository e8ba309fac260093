namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the schedule views to reload.
    /// </summary>
    public class UpdateScheduleMessage : MessageBase
    {
    }
}
