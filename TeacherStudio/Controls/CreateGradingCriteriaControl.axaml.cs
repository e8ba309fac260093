/*
 * Avalonia user control; construction only loads the layout defined in XAML.
 */
using Avalonia.Controls;
using TeacherStudio.Extensions;

namespace TeacherStudio.Controls;

public partial class CreateGradingCriteriaControl : UserControl
{
    public CreateGradingCriteriaControl()
    {
        InitializeComponent();
    }
}
