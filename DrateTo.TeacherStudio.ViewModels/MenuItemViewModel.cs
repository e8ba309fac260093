using System.Windows.Input;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// One entry of a menu: the text shown and the command it runs.
    /// </summary>
    public class MenuItemViewModel
    {
        public MenuItemViewModel(string text, ICommand command)
        {
            Text = text;
            Command = command;
        }

        public string Text { get; private set; }

        public ICommand Command { get; private set; }
    }
}
