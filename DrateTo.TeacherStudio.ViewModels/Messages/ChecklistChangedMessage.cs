namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the checklist with the given id was changed.
    /// </summary>
    public class ChecklistChangedMessage : MessageBase
    {
        public ChecklistChangedMessage(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
