/*
 * Avalonia user control whose constructor only calls InitializeComponent; it adds no logic of its
 * own.
 */
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using TeacherStudio.Converters;
using TeacherStudio.Extensions;

namespace TeacherStudio.Controls;

public partial class AddGradeDialogControl : UserControl
{
    public AddGradeDialogControl()
    {
        // Any constructor code that uses the control's content belongs after this call.
        InitializeComponent();
    }
}
