namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A menu entry that only shows a heading and runs no command.
    /// </summary>
    public class MenuItemHeaderViewModel : MenuItemViewModel
    {
        public MenuItemHeaderViewModel(string text) : base(text, null)
        {
        }
    }
}
