/*
 * Maps a bound value to a calendar logo in two steps: the value is reduced to a CloudProvider,
 * then an asset address is picked and loaded through StringToImageConverter.LoadImage, which gives
 * null when the asset is missing.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.ServiceInterfaces;
namespace TeacherStudio.Converters;

/// <summary>
/// A calendar provider (or an ICloudProvider) to its logo, Assets/&lt;Calendar&gt;.png; null while
/// the program ships no such picture.
/// </summary>
public class CalendarProviderImageUriConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var provider = value switch
        {
            ICloudProvider cloudProvider => cloudProvider.CloudProvider,
            CloudProvider cloudProvider => cloudProvider,
            _ => CloudProvider.None
        };

        // Only Outlook and the three Google members have a logo here; OneDrive, WebDav, None and
        // any other member give null.
        return provider switch
        {
            CloudProvider.Outlook => StringToImageConverter.LoadImage("avares://TeacherStudio.Avalonia/Assets/Outlook.png"),
            CloudProvider.GoogleV2 or CloudProvider.Google or CloudProvider.GoogleOAuth2 => StringToImageConverter.LoadImage("avares://TeacherStudio.Avalonia/Assets/GoogleCalendar.png"),
            _ => null
        };
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
