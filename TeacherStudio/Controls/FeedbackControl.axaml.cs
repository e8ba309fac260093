/*
 * Code-behind for a user control whose content is defined in markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Controls;

public partial class FeedbackControl : UserControl
{
    public FeedbackControl()
    {
        // Loads the paired markup into this control.
        InitializeComponent();
    }
}
