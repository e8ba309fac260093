using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Flyout "RemoveStudentTemplate": asks before the student leaves the course; its button removes.
/// </summary>
public partial class RemoveStudentControl : UserControl
{
    public RemoveStudentControl()
    {
        InitializeComponent();
    }
}
