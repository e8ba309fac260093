/*
 * Avalonia user control whose constructor just loads its layout from the paired AXAML markup.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using TeacherStudio.Extensions;

namespace TeacherStudio.Controls;

public partial class ChangeLessonPlanQuickControl : UserControl
{
    public ChangeLessonPlanQuickControl()
    {
        // Without this call the control's markup content would never be created.
        InitializeComponent();
    }
}
