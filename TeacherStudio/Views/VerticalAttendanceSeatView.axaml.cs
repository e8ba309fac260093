/*
 * Seat view that, when tapped, runs the show command of the student in the attendance view model
 * bound as its data context.
 */
namespace TeacherStudio.Views;

using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Controls;
using Avalonia.Input;

public partial class VerticalAttendanceSeatView : UserControl
{
    public VerticalAttendanceSeatView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// An unset or differently typed DataContext gives null here rather than an exception.
    /// </summary>
    private EditAttendanceViewModel EditAttendance => this.DataContext as EditAttendanceViewModel;

    /// <summary>
    /// Throws if the DataContext is not an EditAttendanceViewModel.
    /// </summary>
    private void LayoutRoot_OnTapped(object sender, TappedEventArgs e)
    {
        // The command gets no parameter.
        this.EditAttendance.StudentVM.ShowCommand.Execute(null);
    }
} 
