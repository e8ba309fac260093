/*
 * Looks up a display name for a GenderSortingStrategy by appending the member name to a fixed key
 * prefix.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.TeacherStudio.Models;
namespace TeacherStudio.Converters;

/// <summary>
/// A gender sorting strategy to its translated name (key "GenderSortingStrategy" + member).
/// </summary>
public class GenderSortingStrategyToLocalizedStringConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Non-enum input, null included, gives null; a member with no translation gives the empty
        // string that Translations returns.
        return value is GenderSortingStrategy strategy ? Translations.Instance["GenderSortingStrategy" + strategy] : null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
