/*
 * User control exposing header, text, command and icon as styled properties that its markup can
 * bind to, with content centred vertically.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;

namespace TeacherStudio.Controls;

public partial class EmptyControl : UserControl
{
    public EmptyControl()
    {
        InitializeComponent();

        // Set as a local value, which takes precedence over any style setter for vertical content
        // alignment.
        this.SetValue(VerticalContentAlignmentProperty, VerticalAlignment.Center);
    }

    /// <summary>
    /// Defaults to placeholder text in the designer preview and to an empty string at run time.
    /// </summary>
    public static readonly StyledProperty<string> HeaderProperty = AvaloniaProperty.Register<EmptyControl, string>(
        nameof(Header),
        Design.IsDesignMode ? "Default" : string.Empty);

    public string Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public static readonly StyledProperty<string> TextProperty = AvaloniaProperty.Register<EmptyControl, string>(
        nameof(Text),
        Design.IsDesignMode ? "Default" : string.Empty);

    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// Registered with no default, so it stays null until something assigns or binds it.
    /// </summary>
    public static readonly StyledProperty<ICommand?> CommandProperty = AvaloniaProperty.Register<EmptyControl, ICommand?>(
        nameof(Command));

    public ICommand? Command
    {
        get => GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    /// <summary>
    /// Defaults to a fixed glyph string when no icon is set.
    /// </summary>
    public static readonly StyledProperty<string> IconProperty = AvaloniaProperty.Register<EmptyControl, string>(
        nameof(Icon),
        "\uE897");

    public string Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }
}
