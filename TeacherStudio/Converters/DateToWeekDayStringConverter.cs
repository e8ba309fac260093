/*
 * Formats a DateTime as its abbreviated weekday name for display, one way only; anything else
 * gives null.
 */
using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace TeacherStudio.Converters;

public class DateToWeekDayStringConverter : IValueConverter
{
    public Object? Convert(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        if (value is DateTime dt)
        {
            // ToString without a provider uses the thread's current culture, not the culture
            // argument passed to Convert.
            return dt.ToString("ddd");
        }

        return null;
    }

    public Object? ConvertBack(Object? value, Type targetType, Object? parameter, CultureInfo culture)
    {
        return null;
    }
}
