using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "EditRemarkTemplate": the remark of a grade.
/// </summary>
public partial class EditRemarkControl : UserControl
{
    public EditRemarkControl()
    {
        InitializeComponent();
    }
}
