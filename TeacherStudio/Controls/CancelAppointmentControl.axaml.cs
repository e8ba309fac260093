/*
 * Avalonia user control that only loads its XAML-defined layout on construction.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls;

public partial class CancelAppointmentControl : UserControl
{
    public CancelAppointmentControl()
    {
        // Builds the child controls declared in the paired markup file.
        InitializeComponent();
    }
}
