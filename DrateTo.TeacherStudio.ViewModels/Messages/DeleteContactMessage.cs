using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a contact of a student is to be removed from the lists that show it.
    /// </summary>
    public class DeleteContactMessage : MessageBase
    {
        public DeleteContactMessage(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }
}
