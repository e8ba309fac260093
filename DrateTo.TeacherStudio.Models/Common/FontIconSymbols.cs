namespace DrateTo.Common;

/// <summary>
/// Glyphs of the icon font (Segoe MDL2 / Fluent code points), named after what they show and their
/// code point, as Styles/Fonts.axaml keys them.
/// </summary>
public static class FontIconSymbols
{
    public const string CashCashPaymentE2AF = "\uE2AF";

    public const string ClockED5A = "\uED5A";

    public const string CommentE7E7 = "\uE7E7";

    public const string ContactE77B = "\uE77B";
}
