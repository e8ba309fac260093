/*
 * Avalonia user control whose code-behind does nothing but build its XAML-declared visual tree on
 * construction.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Platform.Storage;

namespace TeacherStudio.Controls;

public partial class EditCourseControl : UserControl
{
    public EditCourseControl()
    {
        // Skipping this call leaves the XAML content unloaded and the control empty.
        this.InitializeComponent();
    }
    
}
