/*
 * Avalonia user control whose code only loads its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Views;

public partial class ScheduleWeekPhoneView : UserControl
{
    public ScheduleWeekPhoneView()
    {
        // Builds the controls declared in the paired .axaml file.
        InitializeComponent();
    }
}
