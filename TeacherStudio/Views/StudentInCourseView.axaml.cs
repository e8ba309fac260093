/*
 * Avalonia control that runs the bound student view model's ShowCommand, with no parameter, when
 * its layout root is tapped.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class StudentInCourseView : UserControl
{
    /// <summary>
    /// DataContext must be a StudentPerformanceViewModel, or Student comes back null.
    /// </summary>
    private DrateTo.TeacherStudio.ViewModels.StudentPerformanceViewModel Student => (DataContext as DrateTo.TeacherStudio.ViewModels.StudentPerformanceViewModel)!;
    
    public StudentInCourseView()
    {
        InitializeComponent();
    }
    private void LayoutRoot_OnTapped(object? sender, Avalonia.Input.TappedEventArgs e)
    {
        Student.ShowCommand.Execute(null);
    }
}
