/*
 * Looks up a display name for a GradeCalculationBehavior by joining a fixed prefix and the member
 * name into a Translations key.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;
namespace TeacherStudio.Converters;

/// <summary>
/// A grade calculation behaviour to its translated name (key "GradeCalculationBehavior" + member).
/// </summary>
public class GradeCalculationBehaviorToLocalizedStringConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Anything that is not the enum, null included, gives null, so the bound text stays empty.
        return value is GradeCalculationBehavior behavior ? Translations.Instance["GradeCalculationBehavior" + behavior] : null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
