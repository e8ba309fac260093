/*
 * Avalonia user control code-behind whose constructor just builds the layout from its markup.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia;
using Avalonia.Markup.Xaml;
using System.Runtime.CompilerServices;
using Avalonia.Threading;

namespace TeacherStudio.Controls;

public partial class EditAppointmentRuleTitleNotesControl : UserControl
{
    public EditAppointmentRuleTitleNotesControl()
    {
        // Child controls exist only after this call.
        this.InitializeComponent();
    }
}
