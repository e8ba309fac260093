using Avalonia.Controls;
using Avalonia.Input;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

/// <summary>
/// Vertical seat layout showing a student's avatar, name rows and two action buttons.
/// </summary>
public partial class VerticalGradeSeatView : UserControl
{
    public VerticalGradeSeatView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null while DataContext is unset or holds another type.
    /// </summary>
    private StudentInCourseAppointmentGradeViewModel? Student => DataContext as StudentInCourseAppointmentGradeViewModel;

    private void LayoutRoot_OnTapped(object? sender, TappedEventArgs e)
    {
        // Taps without a student view model are ignored.
        if (Student == null)
        {
            return;
        }

        Student.ShowCommand.Execute(null);
    }
}
