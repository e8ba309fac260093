using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog for adding a grade at a specific date with a selectable grading key and weight.
/// </summary>
public partial class AddGradeAtDateDialogControl : UserControl
{
    public AddGradeAtDateDialogControl()
    {
        // Loads the markup; its compiled bindings expect an AddGradeAtDateDialogViewModel
        // DataContext.
        InitializeComponent();
    }
}
