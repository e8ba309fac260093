using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// The lessons of a student within a course, one line a lesson with an attendance remark, its
/// attendance and remark statuses; a line opens its lesson.
/// </summary>
public partial class LessonsView : UserControl
{
    public LessonsView()
    {
        InitializeComponent();
    }
}
