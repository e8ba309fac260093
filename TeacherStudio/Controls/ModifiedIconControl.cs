using Avalonia;
using Avalonia.Controls.Primitives;

namespace TeacherStudio.Controls;

/// <summary>
/// An icon glyph with a small modifier mark (ModifierIcon, e.g. "?" or "E") at its lower right,
/// shown while ShowModifier is true. Theme in Styles/ControlThemes.axaml.
/// </summary>
public class ModifiedIconControl : TemplatedControl
{
    public static readonly StyledProperty<string?> IconProperty =
        AvaloniaProperty.Register<ModifiedIconControl, string?>(nameof(Icon));

    public static readonly StyledProperty<string?> ModifierIconProperty =
        AvaloniaProperty.Register<ModifiedIconControl, string?>(nameof(ModifierIcon));

    public static readonly StyledProperty<bool> ShowModifierProperty =
        AvaloniaProperty.Register<ModifiedIconControl, bool>(nameof(ShowModifier));

    public string? Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string? ModifierIcon
    {
        get => GetValue(ModifierIconProperty);
        set => SetValue(ModifierIconProperty, value);
    }

    public bool ShowModifier
    {
        get => GetValue(ShowModifierProperty);
        set => SetValue(ShowModifierProperty, value);
    }
}
