namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the remark status with the given id was deleted.
    /// </summary>
    public class RemarkStatusDeletedMessage : MessageBase
    {
        public RemarkStatusDeletedMessage(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
