using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

/// <summary>
/// true gives bold text, anything else normal.
/// </summary>
public class BooleanToFontWeightConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is true ? Avalonia.Media.FontWeight.Bold : Avalonia.Media.FontWeight.Normal;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is Avalonia.Media.FontWeight weight && weight >= Avalonia.Media.FontWeight.Bold;
    }
}
