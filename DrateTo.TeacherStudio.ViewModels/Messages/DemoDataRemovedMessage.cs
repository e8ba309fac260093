namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the demo data was removed.
    /// </summary>
    public class DemoDataRemovedMessage : MessageBase
    {
    }
}
