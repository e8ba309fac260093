/*
 * Sends the student bound as DataContext, with the course picked in the combo box, as a
 * SelectStudentMessage on the default messenger, skipping the first selection change.
 */
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class ChooseCourseView : UserControl
{
    private bool _firstLoad = true;
    
    public ChooseCourseView()
    {
        InitializeComponent();
    }

    private StudentInCourseViewModel? Student => DataContext as StudentInCourseViewModel;
    
    private void ComboBox_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_firstLoad)
        {
            _firstLoad = false;
            return;
        }
        // Clearing the selection leaves AddedItems empty, so nothing is sent.
        var course = e.AddedItems.Count > 0 ? e.AddedItems[0] as CourseViewModel : null;
        if (course != null)
            WeakReferenceMessenger.Default.Send(new SelectStudentMessage(Student.Student, course.Course));
    }
}
