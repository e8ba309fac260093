/*
 * Turns a GradingSystemEnum into its translated name; the rule for building the key lives in one
 * static helper.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;
namespace TeacherStudio.Converters;

/// <summary>
/// A grading system to its translated name (key "GradingSystem" + member), e.g. "Germany - Grades 1 - 6".
/// </summary>
public class GradingSystemToDisplayNameConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is GradingSystemEnum gradingSystem ? GetDisplayName(gradingSystem) : null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }

    /// <summary>
    /// Also called by the country and state converters, which split the result at the first " - ",
    /// so a translation without that separator changes what they show.
    /// </summary>
    internal static string GetDisplayName(GradingSystemEnum gradingSystem)
    {
        return Translations.Instance["GradingSystem" + gradingSystem];
    }
}
