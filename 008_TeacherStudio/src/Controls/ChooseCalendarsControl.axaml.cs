using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "ChooseCalendarsTemplate": the calendars of the signed-in account, each to tick.
/// </summary>
public partial class ChooseCalendarsControl : UserControl
{
    public ChooseCalendarsControl()
    {
        InitializeComponent();
    }
}
