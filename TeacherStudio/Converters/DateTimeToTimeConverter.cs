/*
 * Formats a DateTime as a 24-hour clock time for display, one way only; anything else gives null.
 */
using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

public class DateTimeToTimeConverter : IValueConverter
{
    public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        if (value is DateTime dt)
        {
            // The escaped colon is literal rather than the culture's time separator, so 2:05 PM
            // always gives "14:05".
            return dt.ToString(@"HH\:mm");
        }

        return null;
    }

    public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        return null;
    }
}
