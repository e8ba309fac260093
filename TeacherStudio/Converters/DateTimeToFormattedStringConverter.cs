using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

/// <summary>
/// A date to text in the format given as parameter, the short date format of the culture without
/// one. Other values give their own text.
/// </summary>
public class DateTimeToFormattedStringConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value switch
        {
            DateTime dateTime => dateTime.ToString(parameter as string ?? "d", culture),
            DateTimeOffset offset => offset.ToString(parameter as string ?? "d", culture),
            _ => value?.ToString()
        };
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
