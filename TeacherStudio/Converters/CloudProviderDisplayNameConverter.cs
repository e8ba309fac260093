/*
 * Reduces the bound value to a CloudProvider the same way the logo converters do, then maps it to
 * a label fetched from Translations by key.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using DrateTo.ServiceInterfaces;
namespace TeacherStudio.Converters;

/// <summary>
/// A cloud provider (or an ICloudProvider) to the translated text of its sign-in choice.
/// </summary>
public class CloudProviderDisplayNameConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var provider = value switch
        {
            ICloudProvider cloudProvider => cloudProvider.CloudProvider,
            CloudProvider cloudProvider => cloudProvider,
            _ => CloudProvider.None
        };

        // None gives null, so the label stays blank; a member without its own case falls back to
        // its enum name, e.g. Outlook gives "Outlook". GoogleV2 uses a different key from Google
        // and GoogleOAuth2.
        return provider switch
        {
            CloudProvider.OneDrive => Translations.Instance["MicrosoftAccount"],
            CloudProvider.GoogleV2 => Translations.Instance["GoogleAccount"],
            CloudProvider.Google or CloudProvider.GoogleOAuth2 => Translations.Instance["NewGoogleAccount"],
            CloudProvider.WebDav => Translations.Instance["WebDavAccount"],
            CloudProvider.None => null,
            _ => provider.ToString()
        };
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
