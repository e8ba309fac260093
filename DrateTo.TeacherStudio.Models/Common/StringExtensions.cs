using System.Text;

namespace DrateTo.Common;

public static class StringExtensions
{
    #region Public Methods

    /// <summary>
    /// Adds the suffix only if the text does not already end with it, so "a/" and "a" both give "a/".
    /// </summary>
    public static string Append(this string text, string suffix)
    {
        return text.EndsWith(suffix, StringComparison.Ordinal) ? text : text + suffix;
    }

    /// <summary>
    /// Adds the prefix only if the text does not already start with it.
    /// </summary>
    public static string Prepend(this string text, string prefix)
    {
        return text.StartsWith(prefix, StringComparison.Ordinal) ? text : prefix + text;
    }

    /// <summary>
    /// The text after the first start marker up to the next end marker. Empty if either marker is
    /// missing: "x?code=ab&scope=y".Between("?code=", "&scope=") gives "ab".
    /// </summary>
    public static string Between(this string text, string start, string end)
    {
        var from = text.From(start);
        var endIndex = from.IndexOf(end, StringComparison.Ordinal);
        return endIndex < 0 ? string.Empty : from.Substring(0, endIndex);
    }

    /// <summary>
    /// The text after the first start marker, or empty if it is missing.
    /// </summary>
    public static string From(this string text, string start)
    {
        var startIndex = text.IndexOf(start, StringComparison.Ordinal);
        return startIndex < 0 ? string.Empty : text.Substring(startIndex + start.Length);
    }

    /// <summary>
    /// The part from the start marker up to and including the end marker, markers kept, so
    /// FromUntil("&lt;html", "&lt;/html&gt;") cuts out a whole document. Empty if either is missing.
    /// </summary>
    public static string FromUntil(this string text, string start, string end)
    {
        var startIndex = text.IndexOf(start, StringComparison.Ordinal);
        if (startIndex < 0)
        {
            return string.Empty;
        }
        var endIndex = text.IndexOf(end, startIndex + start.Length, StringComparison.Ordinal);
        return endIndex < 0 ? string.Empty : text.Substring(startIndex, endIndex + end.Length - startIndex);
    }

    /// <summary>
    /// The part after the last separator, e.g. the file name of a path; the whole text if there is
    /// none.
    /// </summary>
    public static string LastSeparatedPart(this string text, params char[] separators)
    {
        return text.Substring(text.LastIndexOfAny(separators) + 1);
    }

    /// <summary>
    /// Replaces characters that are not allowed in file names on any of the platforms with "_".
    /// </summary>
    public static string CleanFileName(this string fileName)
    {
        var invalidChars = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToHashSet();
        var cleanFileName = new StringBuilder(fileName.Length);
        foreach (var character in fileName)
        {
            cleanFileName.Append(invalidChars.Contains(character) || char.IsControl(character) ? '_' : character);
        }
        return cleanFileName.ToString();
    }

    /// <summary>
    /// Splits on "\r\n", "\n" and "\r" and drops empty lines. A null text gives no lines.
    /// </summary>
    public static IEnumerable<string> ToLines(this string text)
    {
        return (text ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Keeps letters, digits, white space, "-", "_" and "." (e.g. for worksheet names).
    /// </summary>
    public static string RemoveSpecialCharacters(string text)
    {
        return new string((text ?? string.Empty).Where(character => char.IsLetterOrDigit(character)
            || char.IsWhiteSpace(character) || character == '-' || character == '_' || character == '.').ToArray());
    }

    /// <summary>
    /// The longer of both texts; on equal length the first. Null counts as empty, so a null is only
    /// returned if both are null or empty.
    /// </summary>
    public static string LongerString(string first, string second)
    {
        return (second?.Length ?? 0) > (first?.Length ?? 0) ? second : first;
    }

    #endregion Public Methods
}
