namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the state of the Plus features changed.
    /// </summary>
    public class PlusFeaturesChangeMessage : MessageBase
    {
    }
}
