using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// The text of the continue-course dialog ("ContinueCourseTemplate"); the dialog's confirm button
/// runs ContinueCourseViewModel.ConfirmCommand.
/// </summary>
public partial class ContinueCourseControl : UserControl
{
    public ContinueCourseControl()
    {
        InitializeComponent();
    }
}
