/*
 * Reads and sets the app language through .NET culture settings and the localized string table,
 * and reports only German or English.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using System;
using System.Globalization;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class CultureService : ICultureService
{
    private RegionInfo? _initialRegion;

    public bool IsGerman() => CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de";

    public void SetLanguage(string twoLetterLanguageIsoString)
    {
        try
        {
            // An invalid code makes the CultureInfo constructor throw. The exception is swallowed,
            // so LocalizedStrings is still switched below.
            _initialRegion = RegionInfo.CurrentRegion;
            var ci = new CultureInfo(twoLetterLanguageIsoString);
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
        catch (Exception)
        {

        }
        LocalizedStrings.SetLanguage(twoLetterLanguageIsoString);
    }

    public string TwoLetterISOLanguageName()
    {
        var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
        // Any other UI language, for example "fr", is reported as "en".
        if (language != "de" && language != "en")
        {
            language = "en";
        }
        return language;
    }

    public string GetRegion()
    {
        // Returns the same two-letter language code as above, for example "de", not a value taken
        // from RegionInfo.
        return TwoLetterISOLanguageName();
    }
}
