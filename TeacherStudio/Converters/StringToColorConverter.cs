using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
namespace TeacherStudio.Converters;

/// <summary>
/// A colour string ("#RRGGBB", "#AARRGGBB" or a colour name) to a brush; anything else gives
/// null, so the property keeps its default.
/// </summary>
public class StringToColorConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is string text && Color.TryParse(text, out var color))
        {
            return targetType == typeof(Color) ? color : new SolidColorBrush(color);
        }

        return null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value switch
        {
            ISolidColorBrush brush => brush.Color.ToString(),
            Color color => color.ToString(),
            _ => null
        };
    }
}
