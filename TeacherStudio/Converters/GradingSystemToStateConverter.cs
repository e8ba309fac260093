using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;
namespace TeacherStudio.Converters;

/// <summary>
/// A grading system to its scale: the part of its translated name after the country and " - "
/// (e.g. "Grades 1 - 6"); empty when the name has no country part.
/// </summary>
public class GradingSystemToStateConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not GradingSystemEnum gradingSystem)
        {
            return null;
        }

        var name = GradingSystemToDisplayNameConverter.GetDisplayName(gradingSystem);
        var separator = name.IndexOf(" - ", StringComparison.Ordinal);
        return separator < 0 ? string.Empty : name.Substring(separator + 3);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
