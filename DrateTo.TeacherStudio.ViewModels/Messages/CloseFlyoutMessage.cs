/*
 * Message naming a flyout to close; the name is fixed at construction.
 */
namespace DrateTo.TeacherStudio.ViewModels.Messages
{
    public class CloseFlyoutMessage :  MessageBase
    {
        public CloseFlyoutMessage(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
