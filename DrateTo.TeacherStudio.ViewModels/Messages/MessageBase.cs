namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Base of the messages sent through the messenger. It carries no data; each message adds its own.
    /// </summary>
    public abstract class MessageBase
    {
    }
}
