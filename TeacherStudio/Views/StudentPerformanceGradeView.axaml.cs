using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// One grade of a student in the course's student list, framed in the course colour.
/// </summary>
public partial class StudentPerformanceGradeView : UserControl
{
    public StudentPerformanceGradeView()
    {
        InitializeComponent();
    }
}
