/*
 * Picks the UI culture from the iOS locale settings. It tries the first preferred language's
 * two-letter code, then the current locale identifier, then that locale's language code.
 */
using System;
using System.Globalization;
using DrateTo.ServiceInterfaces;
using Foundation;

namespace DrateTo.iOS.Services
{
    public class LocalizationService : ILocalizationService
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            try
            {
                try
                {
                    if (NSLocale.PreferredLanguages.Length > 0)
                    {
                        // This takes for example de from de-DE; any failure here, including a
                        // too-short string or an unknown code, falls through to the locale
                        // identifier.
                        return CultureInfo.GetCultureInfo(NSLocale.PreferredLanguages[0].Substring(0, 2));
                    }
                }
                catch (Exception)
                {
                }

                // LocaleIdentifier uses underscores, such as en_US, which becomes en-US for .NET.
                // If .NET does not know that culture, the plain language code is used instead.
                return CultureInfo.GetCultureInfo(NSLocale.CurrentLocale.LocaleIdentifier.Replace('_', '-'));
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.GetCultureInfo(NSLocale.CurrentLocale.LanguageCode);
            }
        }
    }
}
