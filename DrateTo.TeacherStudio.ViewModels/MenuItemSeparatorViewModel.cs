namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A line between groups of menu entries; it has no text and runs no command.
    /// </summary>
    public class MenuItemSeparatorViewModel : MenuItemViewModel
    {
        public MenuItemSeparatorViewModel() : base(string.Empty, null)
        {
        }
    }
}
