using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// The choose-calendars dialog of the schedule (template "ChooseCalendarsTemplate"): one check box per
/// calendar of the connected account.
/// </summary>
public partial class ChooseCalendarsView : UserControl
{
    public ChooseCalendarsView()
    {
        InitializeComponent();
    }
}
