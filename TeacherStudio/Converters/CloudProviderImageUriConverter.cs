/*
 * Picks the sync logo for a bound value: an ICloudProvider is unwrapped, a bare CloudProvider is
 * used as is, and anything else, null included, counts as None; the chosen asset address is then
 * loaded by StringToImageConverter.LoadImage.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.ServiceInterfaces;
namespace TeacherStudio.Converters;

/// <summary>
/// A sync provider (or an ICloudProvider) to its logo, Assets/&lt;Provider&gt;.png; null while the
/// program ships no such picture.
/// </summary>
public class CloudProviderImageUriConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var provider = value switch
        {
            ICloudProvider cloudProvider => cloudProvider.CloudProvider,
            CloudProvider cloudProvider => cloudProvider,
            _ => CloudProvider.None
        };

        // All three Google members share the Drive logo; Outlook, None and any other member give
        // null, and a missing asset also ends as null from LoadImage.
        return provider switch
        {
            CloudProvider.OneDrive => StringToImageConverter.LoadImage("avares://TeacherStudio.Avalonia/Assets/OneDrive.png"),
            CloudProvider.GoogleV2 or CloudProvider.Google or CloudProvider.GoogleOAuth2 => StringToImageConverter.LoadImage("avares://TeacherStudio.Avalonia/Assets/GoogleDrive.png"),
            CloudProvider.WebDav => StringToImageConverter.LoadImage("avares://TeacherStudio.Avalonia/Assets/WebDav.png"),
            _ => null
        };
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
