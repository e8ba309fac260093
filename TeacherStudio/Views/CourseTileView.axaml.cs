/*
 * Code-behind for a course tile that runs the bound course's show command when its border is
 * tapped.
 */
using Avalonia.Controls;
using Avalonia.Input;

namespace TeacherStudio.Views;

public partial class CourseTileView : UserControl
{
    public CourseTileView()
    {
        InitializeComponent();
    }
 
    public void CourseBorderTapped(object? sender, TappedEventArgs args)
    {
        // Does nothing unless the sender is a Border whose data context is a CourseViewModel.
        if (sender is Border border &&
            border.DataContext is DrateTo.TeacherStudio.ViewModels.CourseViewModel course)
        {
            course.ShowCommand.Execute(null);
        }
    }
}
