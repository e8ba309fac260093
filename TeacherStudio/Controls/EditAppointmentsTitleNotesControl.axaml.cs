/*
 * Avalonia user control whose content is defined in its paired markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Controls;

public partial class EditAppointmentsTitleNotesControl : UserControl
{
    public EditAppointmentsTitleNotesControl()
    {
        // Loads the markup-defined content; without this call the control renders empty.
        InitializeComponent();
    }
}
