using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Controls;
namespace TeacherStudio.Converters;

/// <summary>
/// true when a SelectionMode allows more than one selected item.
/// </summary>
public class IsMultiSelectionConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is SelectionMode mode && mode.HasFlag(SelectionMode.Multiple);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
