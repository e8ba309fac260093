using Avalonia;
using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// A card: a titled panel with the Header text, optional HeaderContent at the right of the title
/// row and the Content below. Its look is the CardControl theme in Styles/ControlThemes.axaml.
/// </summary>
public class CardControl : ContentControl
{
    public static readonly StyledProperty<string?> HeaderProperty =
        AvaloniaProperty.Register<CardControl, string?>(nameof(Header));

    public static readonly StyledProperty<object?> HeaderContentProperty =
        AvaloniaProperty.Register<CardControl, object?>(nameof(HeaderContent));

    public static readonly StyledProperty<bool> IsResizingProperty =
        AvaloniaProperty.Register<CardControl, bool>(nameof(IsResizing));

    public string? Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public object? HeaderContent
    {
        get => GetValue(HeaderContentProperty);
        set => SetValue(HeaderContentProperty, value);
    }

    /// <summary>
    /// Set by pages while they change the card's size; the card itself doesn't read it.
    /// </summary>
    public bool IsResizing
    {
        get => GetValue(IsResizingProperty);
        set => SetValue(IsResizingProperty, value);
    }
}
