using System.Windows.Input;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A view model that describes its own dialog: title, content template and buttons.
    /// </summary>
    public interface IContentDialogViewModel
    {
        string Title { get; }
        string DataTemplate { get; }
        string PrimaryButtonText { get; }
        ICommand PrimaryButtonCommand { get; }
        string SecondaryButtonText { get; }
        ICommand? SecondaryButtonCommand { get; }
        string TertiaryButtonText { get; }
        ICommand? TertiaryButtonCommand { get; }
    }
}
