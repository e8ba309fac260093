using DrateTo.TeacherStudio.Localization;

namespace TeacherStudio.Converters;

/// <summary>
/// The translated texts by key, for code; the same look-up as the Translate markup extension
/// (German when the language is "de", else English; an unknown key gives an empty string).
/// </summary>
public class Translations
{
    public static Translations Instance { get; } = new();

    public string this[string key]
    {
        get
        {
            var resources = LocalizedStrings.LocalizedResourcesInstance;
            if (resources.Language == "de" && resources.ResourcesDictionary_de.TryGetValue(key, out var result))
            {
                return result;
            }

            return resources.ResourcesDictionary_en.TryGetValue(key, out result) ? result : string.Empty;
        }
    }
}
