/*
 * Avalonia user control code-behind whose constructor only loads the control's XAML-defined
 * layout.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using TeacherStudio.Controls;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Core;

namespace TeacherStudio.Views;

public partial class GradingKeyView : UserControl
{
    public GradingKeyView()
    {
        // Without this call the XAML content is never loaded and the control shows nothing.
        InitializeComponent();
    }
}
