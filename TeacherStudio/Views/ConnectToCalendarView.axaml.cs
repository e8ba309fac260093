/*
 * Avalonia user control that builds its content by loading its XAML markup at construction.
 */
using TeacherStudio.Converters;
using TeacherStudio.Extensions;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;

namespace TeacherStudio.Views;

public class ConnectToCalendarView : UserControl
{
    public ConnectToCalendarView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Passing false skips loading, so the control has no markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
