using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "EditAttendanceTemplate": a student's attendance status in a lesson and, when late, the
/// minutes.
/// </summary>
public partial class EditAttendanceControl : UserControl
{
    public EditAttendanceControl()
    {
        InitializeComponent();
    }
}
