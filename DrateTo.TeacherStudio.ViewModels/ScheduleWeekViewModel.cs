using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The week page of the phone schedule; it shows the title of the week on display.
/// </summary>
public partial class ScheduleWeekViewModel : ObservableObject
{
    [ObservableProperty] private string _weekTitle;
}
