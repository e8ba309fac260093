using Avalonia;
using Avalonia.Controls.Primitives;

namespace TeacherStudio.Controls;

/// <summary>
/// An icon glyph above a short label, as in a bottom app bar (used as tab headers). It takes no
/// input itself, so the tab under it is selected as usual. Theme in Styles/ControlThemes.axaml.
/// </summary>
public class BottomAppBarButton : TemplatedControl
{
    public static readonly StyledProperty<string?> IconProperty =
        AvaloniaProperty.Register<BottomAppBarButton, string?>(nameof(Icon));

    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<BottomAppBarButton, string?>(nameof(Text));

    public string? Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
}
