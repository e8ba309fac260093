/*
 * Holds a two-letter language code for a language choice and maps it to a localized display name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class LanguageViewModel : ObservableObject
    {
        string _twoLetterLanguageIsoString;

        public LanguageViewModel(string twoLetterLanguageIsoString)
        {
            _twoLetterLanguageIsoString = twoLetterLanguageIsoString;
        }

        public string TwoLetterLanguageIsoString => _twoLetterLanguageIsoString;

        public string DisplayTitle
        {
            get
            {
                // Only "de" and "en" map to names. The comparison is ordinal and case-sensitive,
                // so "DE", or any other code, gives an empty string.
                if (_twoLetterLanguageIsoString == "de")
                {
                    return Resources.LanguageGerman;
                }
                if (_twoLetterLanguageIsoString == "en")
                {
                    return Resources.LanguageEnglish;
                }
                return string.Empty;
            }
        }
    }
}
