/*
 * Derives the country label from the shared display name rather than from a translation key of its
 * own.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;
namespace TeacherStudio.Converters;

/// <summary>
/// A grading system to its country: the part of its translated name before " - ".
/// </summary>
public class GradingSystemToCountryConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not GradingSystemEnum gradingSystem)
        {
            return null;
        }

        var name = GradingSystemToDisplayNameConverter.GetDisplayName(gradingSystem);
        // The ordinal search finds only the first " - ": for "Germany - Grades 1 - 6" it returns
        // index 7, so the result is "Germany"; a name without the separator is returned whole.
        var separator = name.IndexOf(" - ", StringComparison.Ordinal);
        return separator < 0 ? name : name.Substring(0, separator);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
