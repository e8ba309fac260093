/*
 * Avalonia user control whose code-behind only builds its markup-declared view.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class CourseDetailTermGradingSetupView : UserControl
{
    public CourseDetailTermGradingSetupView()
    {
        // Loads the paired markup; skipping it leaves the control without content.
        InitializeComponent();
    }
}
