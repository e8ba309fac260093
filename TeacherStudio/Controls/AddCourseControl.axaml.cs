/*
 * Avalonia user control whose layout is defined in its paired markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls;

public partial class AddCourseControl : UserControl
{
    public AddCourseControl()
    {
        // Builds the markup-defined child controls.
        InitializeComponent();
    }
}
