/*
 * Message naming a flyout to show; the name is set once at construction.
 */
namespace DrateTo.TeacherStudio.ViewModels.Messages;

public class ShowFlyoutMessage : MessageBase
{
    public ShowFlyoutMessage(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
