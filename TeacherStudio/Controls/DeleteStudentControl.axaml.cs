using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Flyout "DeleteStudentTemplate": asks before the student is deleted; its button deletes.
/// </summary>
public partial class DeleteStudentControl : UserControl
{
    public DeleteStudentControl()
    {
        InitializeComponent();
    }
}
