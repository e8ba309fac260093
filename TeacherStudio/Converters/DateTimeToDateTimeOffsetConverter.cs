using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

/// <summary>
/// Between the view models' DateTime values and the DateTimeOffset of the date and time pickers;
/// null stays null.
/// </summary>
public class DateTimeToDateTimeOffsetConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is DateTime dateTime ? new DateTimeOffset(dateTime) : null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is DateTimeOffset offset ? offset.DateTime : null;
    }
}
