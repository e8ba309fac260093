/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls;
public partial class AddStudentControl : UserControl
{
    public AddStudentControl()
    {
        // Child controls declared in the paired markup exist only after this call.
        InitializeComponent();
    }
}
