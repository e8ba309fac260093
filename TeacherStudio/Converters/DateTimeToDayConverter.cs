/*
 * Formats a DateTime as its two-digit day of the month for display, one way only; anything else
 * gives null.
 */
using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

public class DateTimeToDayConverter : IValueConverter
{
    public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        if (value is DateTime dt)
        {
            // "dd" zero-pads, so the 5th of a month gives "05".
            return dt.ToString("dd");
        }

        return null;
    }

    public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        return null;
    }
}
