using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A calendar of the connected cloud account that the user can include in the schedule.
/// </summary>
public partial class CalendarViewModel : ObservableObject
{
    public CalendarViewModel(string title, string id, bool isSelected)
    {
        Title = title;
        Id = id;
        _isSelected = isSelected;
    }

    public string Title { get; }
    public string Id { get; }

    [ObservableProperty] private bool _isSelected;
}
