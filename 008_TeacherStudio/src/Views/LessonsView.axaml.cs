using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// The lessons of a student within a course, one line a lesson with an attendance remark.
/// </summary>
public partial class LessonsView : UserControl
{
    public LessonsView()
    {
        InitializeComponent();
    }
}
