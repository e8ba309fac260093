namespace DrateTo.TeacherStudio.ViewModels;

// ReSharper disable InconsistentNaming
public enum CourseColor
{
    FF33B5E5,
    FF0099CC,
    FF99CC00,
    FF669900,
    FF59B3B1,
    FF247E7C,
    FFFFBB33,
    FFFF8800,
    FFAA66CC,
    FF9933CC,
    FFFF4444,
    FFCC0000,
    FFFF80A3,
    FFE94B6E,
    FF616161,
    FF373737
}

/// <summary>
/// Course colours are stored as "#AARRGGBB" strings (Course.courseColor); a CourseColor member is
/// named after its ARGB value.
/// </summary>
public static class CourseColorExtensions
{
    public static string ColorString(this CourseColor courseColor)
    {
        return "#" + courseColor;
    }

    /// <summary>
    /// A stored colour in the form ColorString gives: "#" and eight upper-case hex digits, with an
    /// opaque alpha added to "#RRGGBB".
    /// </summary>
    public static string ColorString(this string color)
    {
        if (string.IsNullOrWhiteSpace(color)) return string.Empty;
        var hex = color.Trim().TrimStart('#').ToUpperInvariant();
        if (hex.Length == 6) hex = "FF" + hex;
        return "#" + hex;
    }

    /// <summary>
    /// The alpha, red, green and blue bytes of a "#AARRGGBB" or "#RRGGBB" colour; black for
    /// anything else.
    /// </summary>
    public static (byte a, byte r, byte g, byte b) ToRgb(string color)
    {
        var hex = ColorString(color).TrimStart('#');
        if (hex.Length != 8 || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber,
                System.Globalization.CultureInfo.InvariantCulture, out var argb))
        {
            return (255, 0, 0, 0);
        }

        return ((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
    }

    /// <summary>
    /// A factor above 0 moves each channel that share of the way to white, one below 0 that share
    /// of the way to black; 0 keeps the colour.
    /// </summary>
    public static (byte r, byte g, byte b) ChangeColorBrightness(byte red, byte green, byte blue, float correctionFactor)
    {
        float r = red, g = green, b = blue;
        if (correctionFactor < 0)
        {
            correctionFactor = 1 + correctionFactor;
            r *= correctionFactor;
            g *= correctionFactor;
            b *= correctionFactor;
        }
        else
        {
            r = (255 - r) * correctionFactor + r;
            g = (255 - g) * correctionFactor + g;
            b = (255 - b) * correctionFactor + b;
        }

        return ((byte)Math.Clamp(r, 0, 255), (byte)Math.Clamp(g, 0, 255), (byte)Math.Clamp(b, 0, 255));
    }
}
