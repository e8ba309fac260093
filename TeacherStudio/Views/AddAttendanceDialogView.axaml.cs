/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class AddAttendanceDialogView : UserControl
{
    public AddAttendanceDialogView()
    {
        InitializeComponent();
    }
}
