using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

/// <summary>
/// An item with grades is shown in full, one without dimmed.
/// </summary>
public class HasGradesToOpacityConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is true ? 1d : 0.5d;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
