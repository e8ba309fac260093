using System;
using System.Globalization;
using Avalonia.Data.Converters;
using System.IO;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
namespace TeacherStudio.Converters;

/// <summary>
/// An image address (avares://... or a file path) to a bitmap; an empty or unknown address gives
/// null, so no image is shown.
/// </summary>
public class StringToImageConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is string path ? LoadImage(path) : null;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }

    internal static Bitmap? LoadImage(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }

        if (path.StartsWith("avares://", StringComparison.Ordinal))
        {
            var uri = new Uri(path);
            return AssetLoader.Exists(uri) ? new Bitmap(AssetLoader.Open(uri)) : null;
        }

        return File.Exists(path) ? new Bitmap(path) : null;
    }
}
