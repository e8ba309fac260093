/*
 * Stores a holiday period with its country and region codes and whether it cancels lessons.
 * GetDisplayName turns known region codes into display names by testing the code against a fixed
 * list, returning on the first equal entry.
 */
namespace DrateTo.TeacherStudio.Models;

public class Holiday : Model
{
    #region Public Properties

    public string title { get; set; }

    public string countryCode { get; set; }

    public string regionCode { get; set; }

    public bool cancelsLessons { get; set; }

    [NotNull]
    public DateTime startsAt { get; set; }

    [NotNull]
    public DateTime endsAt { get; set; }

    #endregion Public Properties
}

public static class HolidayExtensions
{
    #region Public Methods

    /// <summary>
    /// Only regionCode is read and countryCode is ignored, so each code has to be unique across
    /// countries. Comparisons use string equality and are case-sensitive.
    /// </summary>
    public static string GetDisplayName(this Holiday holiday) // from https://www.iso.org/obp/ui/#iso:code:3166:DE
    {
        // Codes are lowercase, with underscores in place of spaces and hyphens and umlauts spelled
        // out, so "baden_wuerttemberg" becomes "Baden-Württemberg".
        if (holiday.regionCode == "baden_wuerttemberg")
        {
            return "Baden-Württemberg";
        }

        if (holiday.regionCode == "bayern")
        {
            return "Bayern";
        }

        if (holiday.regionCode == "berlin")
        {
            return "Berlin";
        }

        if (holiday.regionCode == "brandenburg")
        {
            return "Brandenburg";
        }

        if (holiday.regionCode == "bremen")
        {
            return "Bremen";
        }

        if (holiday.regionCode == "hamburg")
        {
            return "Hamburg";
        }

        if (holiday.regionCode == "hessen")
        {
            return "Hessen";
        }

        if (holiday.regionCode == "mecklenburg_vorpommern")
        {
            return "Mecklenburg-Vorpommern";
        }

        if (holiday.regionCode == "niedersachsen")
        {
            return "Niedersachsen";
        }

        if (holiday.regionCode == "nordrhein_westfalen")
        {
            return "Nordrhein-Westfalen";
        }

        if (holiday.regionCode == "rheinland_pfalz")
        {
            return "Rheinland-Pfalz";
        }

        if (holiday.regionCode == "saarland")
        {
            return "Saarland";
        }

        if (holiday.regionCode == "sachsen")
        {
            return "Sachsen";
        }

        if (holiday.regionCode == "sachsen_anhalt")
        {
            return "Sachsen-Anhalt";
        }

        if (holiday.regionCode == "schleswig_holstein")
        {
            return "Schleswig-Holstein";
        }

        if (holiday.regionCode == "thueringen")
        {
            return "Thüringen";
        }

        // The entries above cover the German states; from here on the list covers the Austrian
        // states.
        if (holiday.regionCode == "burgenland")
        {
            return "Burgenland";
        }

        if (holiday.regionCode == "kaernten")
        {
            return "Kärnten";
        }

        if (holiday.regionCode == "niederoesterreich")
        {
            return "Niederösterreich";
        }

        if (holiday.regionCode == "oberoesterreich")
        {
            return "Oberösterreich";
        }

        if (holiday.regionCode == "salzburg")
        {
            return "Salzburg";
        }

        if (holiday.regionCode == "steiermark")
        {
            return "Steiermark";
        }

        if (holiday.regionCode == "tirol")
        {
            return "Tirol";
        }

        if (holiday.regionCode == "vorarlberg")
        {
            return "Voralberg";
        }

        if (holiday.regionCode == "wien")
        {
            return "Wien";
        }

        // From here on the list covers the Swiss cantons, some named in German, such as Genf,
        // Tessin and Waadt.
        if (holiday.regionCode == "aargau")
        {
            return "Aargau";
        }

        if (holiday.regionCode == "appenzell_ausserrhoden")
        {
            return "Appenzell Ausserrhoden";
        }

        if (holiday.regionCode == "appenzell_innerrhoden")
        {
            return "Appenzell Innerrhoden";
        }

        if (holiday.regionCode == "basel_land")
        {
            return "Basel-Landschaft";
        }

        if (holiday.regionCode == "basel_stadt")
        {
            return "Basel-Stadt";
        }

        // Bern has two codes, each with its own display name; Freiburg below is likewise split
        // into two codes by school level.
        if (holiday.regionCode == "bern_be_d")
        {
            return "Bern BE-d";
        }

        if (holiday.regionCode == "bern_be_f")
        {
            return "Bern BE-f";
        }

        if (holiday.regionCode == "freiburg_ecoles_primaires")
        {
            return "Freiburg Ecoles primaires (ville)";
        }

        if (holiday.regionCode == "freiburg_ecoles_secondaire")
        {
            return "Freiburg Ecoles sec. II";
        }

        if (holiday.regionCode == "genf")
        {
            return "Genf";
        }

        if (holiday.regionCode == "glarus")
        {
            return "Glarus";
        }

        if (holiday.regionCode == "graubuenden")
        {
            return "Graubünden";
        }

        if (holiday.regionCode == "jura")
        {
            return "Jura";
        }

        if (holiday.regionCode == "luzern")
        {
            return "Luzern";
        }

        if (holiday.regionCode == "neuenburg")
        {
            return "Neuenburg";
        }

        if (holiday.regionCode == "nidwalden")
        {
            return "Nidwalden";
        }

        if (holiday.regionCode == "obwalden")
        {
            return "Obwalden";
        }

        if (holiday.regionCode == "schaffhausen")
        {
            return "Schaffhausen";
        }

        if (holiday.regionCode == "schwyz")
        {
            return "Schwyz";
        }

        if (holiday.regionCode == "solothurn")
        {
            return "Solothurn";
        }

        // This code uses a dot instead of an underscore, so the stored value must be exactly
        // "st.gallen".
        if (holiday.regionCode == "st.gallen")
        {
            return "Sankt Gallen";
        }

        if (holiday.regionCode == "tessin")
        {
            return "Tessin";
        }

        if (holiday.regionCode == "thurgau")
        {
            return "Thurgau";
        }

        if (holiday.regionCode == "uri")
        {
            return "Uri";
        }

        if (holiday.regionCode == "waadt")
        {
            return "Waadt";
        }

        if (holiday.regionCode == "wallis")
        {
            return "Wallis";
        }

        if (holiday.regionCode == "zug")
        {
            return "Zug";
        }

        if (holiday.regionCode == "zuerich")
        {
            return "Zürich";
        }

        // Unmatched codes come back unchanged, including null and other casings such as "Bayern",
        // so callers get the raw code rather than an empty string.
        return holiday.regionCode;
    }

    #endregion Public Methods
}
