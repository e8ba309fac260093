/*
 * A user control with no behavior of its own; its constructor just loads the content declared in
 * the matching XAML markup.
 */
namespace TeacherStudio.Views;

#nullable disable

using Avalonia;
using Avalonia.Controls;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using TeacherStudio.Controls;
using DrateTo.TeacherStudio.ViewModels;


public partial class StudentDetailAttendanceSumsView : UserControl
{
    public StudentDetailAttendanceSumsView()
    {
        // Must run first, since named child controls from the XAML exist only after this call.
        this.InitializeComponent();
    }
}
