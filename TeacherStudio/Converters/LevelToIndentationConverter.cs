using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia;
namespace TeacherStudio.Converters;

/// <summary>
/// The nesting level of a tree item to a left margin (20 per level). While IsActive is false (e.g.
/// a combo box shows only its selected item) no margin is given.
/// </summary>
public class LevelToIndentationConverter : AvaloniaObject, IValueConverter
{
    public static readonly StyledProperty<bool> IsActiveProperty =
        AvaloniaProperty.Register<LevelToIndentationConverter, bool>(nameof(IsActive), true);

    public bool IsActive
    {
        get => GetValue(IsActiveProperty);
        set => SetValue(IsActiveProperty, value);
    }

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (!IsActive || value == null)
        {
            return new Thickness(0);
        }

        return new Thickness(System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * 20, 0, 0, 0);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
