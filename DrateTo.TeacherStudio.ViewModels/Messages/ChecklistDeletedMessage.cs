namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the checklist with the given id was deleted.
    /// </summary>
    public class ChecklistDeletedMessage : MessageBase
    {
        public ChecklistDeletedMessage(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
