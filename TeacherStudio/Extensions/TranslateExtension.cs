/*
 * Looks up the text key in the localization dictionaries when the markup is evaluated. The German
 * dictionary is tried first, but only while the current language is "de", and then the English
 * one. A null Text or a key found in neither dictionary gives an empty string.
 */
using Avalonia.Data;

using DrateTo.TeacherStudio.Localization;


namespace TeacherStudio.Extensions;

public class TranslateExtension : global::Avalonia.Markup.Xaml.MarkupExtension
{
    public TranslateExtension(string text)
    {
        Text = text;
    }

    public string Text { get; set; }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        if (Text == null)
            return "";

        var result = string.Empty;
        if (LocalizedStrings.LocalizedResourcesInstance.Language == "de" && LocalizedStrings.LocalizedResourcesInstance.ResourcesDictionary_de.TryGetValue(Text, out result))
        {
            return result;
        }

        if (LocalizedStrings.LocalizedResourcesInstance.ResourcesDictionary_en.TryGetValue(Text, out result))
        {
            return result;
        }

        return string.Empty;
    }
}
