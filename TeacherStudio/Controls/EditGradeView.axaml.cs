/*
 * Avalonia control that runs the show command of its grade view model, found through DataContext,
 * when tapped.
 */
using Avalonia.Controls;
using Avalonia.Input;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

public partial class EditGradeView : UserControl
{
    public EditGradeView()
    {
        InitializeComponent(true);
    }

    private StudentInCourseAppointmentGradeViewModel? Student => DataContext as StudentInCourseAppointmentGradeViewModel;

    private void InputElement_OnTapped(object? sender, TappedEventArgs e)
    {
        // Needs DataContext to be that view model, or Student is null and this throws.
        Student!.ShowCommand.Execute(null);
    }
}
