/*
 * Gives a background brush for a bound selection flag, reading the accent colour from the
 * application resources on each conversion.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
namespace TeacherStudio.Converters;

/// <summary>
/// A selected item gets the accent colour (SystemAccentColor) as background, others none.
/// </summary>
public class SelectionToColorConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Only the value true starts the lookup; with no running application, no such resource or
        // a resource that is not a Color, the item falls back to transparent like an unselected
        // one.
        if (value is true && Application.Current?.TryFindResource("SystemAccentColor", out var accent) == true && accent is Color color)
        {
            return new SolidColorBrush(color);
        }

        return Brushes.Transparent;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
