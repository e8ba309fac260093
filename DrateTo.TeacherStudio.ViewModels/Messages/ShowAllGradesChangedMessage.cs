namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the grades shown changed; Force rebuilds the grade columns even when no students are loaded yet.
    /// </summary>
    public class ShowAllGradesChangedMessage : MessageBase
    {
        public ShowAllGradesChangedMessage(bool force)
        {
            Force = force;
        }

        public bool Force { get; private set; }
    }
}
