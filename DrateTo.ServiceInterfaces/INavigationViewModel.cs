namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// The header a page's view model shows in the navigation bar.
    /// </summary>
    public interface INavigationViewModel
    {
        string Title { get; }
        string Subtitle { get; }
        string Color { get; }
        string Initials { get; }
        object ImageSource { get; }
    }
}
