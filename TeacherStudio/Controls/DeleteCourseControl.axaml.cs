/*
 * Avalonia user control whose constructor just loads its XAML-defined content.
 */
using Avalonia.Controls;
using TeacherStudio.Extensions;

namespace TeacherStudio.Controls;

public partial class DeleteCourseControl : UserControl
{
    public DeleteCourseControl()
    {
        InitializeComponent();
    }
}
