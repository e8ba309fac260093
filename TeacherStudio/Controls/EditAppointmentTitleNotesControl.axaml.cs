/*
 * Avalonia user control whose code-behind only loads its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls;

public partial class EditAppointmentTitleNotesControl : UserControl
{
    public EditAppointmentTitleNotesControl()
    {
        // Builds the child controls declared in the paired AXAML.
        InitializeComponent();
    }
}
