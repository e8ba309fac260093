using System.Globalization;
using System.Text.RegularExpressions;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.Common;

public static class DateTimeExtensions
{
    #region Public Methods

    /// <summary>
    /// The date (time cut off) of the last day of the week that ends on lastDayOfWeek.
    /// </summary>
    public static DateTime EndOfWeek(this DateTime date, DayOfWeek lastDayOfWeek)
    {
        return date.Date.AddDays((7 + (int)lastDayOfWeek - (int)date.DayOfWeek) % 7);
    }

    /// <summary>
    /// The date (time cut off) of the first day of the week that starts on firstDayOfWeek, e.g. the
    /// Monday before a Wednesday.
    /// </summary>
    public static DateTime StartOfWeek(this DateTime date, DayOfWeek firstDayOfWeek)
    {
        return date.Date.AddDays(-((7 + (int)date.DayOfWeek - (int)firstDayOfWeek) % 7));
    }

    public static DateTime StartOfMonth(this DateTime date)
    {
        return new DateTime(date.Year, date.Month, 1);
    }

    public static bool IsWeekEnd(this DateTime date)
    {
        return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
    }

    /// <summary>
    /// Week number by the rules of the current culture.
    /// </summary>
    public static int WeekOfYear(this DateTime date)
    {
        var dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
        return dateTimeFormat.Calendar.GetWeekOfYear(date, dateTimeFormat.CalendarWeekRule, dateTimeFormat.FirstDayOfWeek);
    }

    /// <summary>
    /// Calendar week by ISO 8601 (weeks start on Monday, week 1 holds the first Thursday).
    /// </summary>
    public static int GetIso8601WeekOfYear(this DateTime date)
    {
        return ISOWeek.GetWeekOfYear(date);
    }

    /// <summary>
    /// Today, tomorrow and yesterday by name, any other day as long date with its weekday.
    /// </summary>
    public static string GetDisplayDateString(this DateTime date)
    {
        if (date.Date == DateTime.Today)
        {
            return Resources.CalendarToday;
        }
        if (date.Date == DateTime.Today.AddDays(1))
        {
            return Resources.CalendarTomorrow;
        }
        if (date.Date == DateTime.Today.AddDays(-1))
        {
            return Resources.CalendarYesterday;
        }
        return date.DayOfWeekToString(true) + ", " + date.ToDayStringLong();
    }

    /// <summary>
    /// Full weekday name if longName, else the abbreviated one, in the current culture.
    /// </summary>
    public static string DayOfWeekToString(this DateTime date, bool longName = false)
    {
        return date.DayOfWeek.DayOfWeekToString(longName);
    }

    public static string DayOfWeekToString(this DayOfWeek dayOfWeek, bool longName = false)
    {
        var dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
        return longName ? dateTimeFormat.GetDayName(dayOfWeek) : dateTimeFormat.GetAbbreviatedDayName(dayOfWeek);
    }

    /// <summary>
    /// The day with the given weekday in the same Monday-to-Sunday week, at the same time of day.
    /// </summary>
    public static DateTime EquivalentWeekDay(this DateTime date, DayOfWeek dayOfWeek)
    {
        return date.AddDays(((int)dayOfWeek + 6) % 7 - ((int)date.DayOfWeek + 6) % 7);
    }

    /// <summary>
    /// Short date of the current culture ("31.12.2024"); without withYear the year part is left out
    /// ("31.12.").
    /// </summary>
    public static string ToDayString(this DateTime date, bool withYear = true)
    {
        var pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        return date.ToString(withYear ? pattern : Regex.Replace(pattern, "[^dM]*y+[^dM]*", string.Empty));
    }

    /// <summary>
    /// Day and month name of the current culture ("31. Dezember"), followed by the year if withYear.
    /// </summary>
    public static string ToDayStringLong(this DateTime date, bool withYear = true)
    {
        var dayString = date.ToString(CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
        return withYear ? dayString + " " + date.Year : dayString;
    }

    /// <summary>
    /// The text form SQLite's date functions read ("yyyy-MM-dd HH:mm:ss").
    /// </summary>
    public static string ToSqliteDateTime(this DateTime date)
    {
        return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Null stays null.
    /// </summary>
    public static string ToSqliteDateTime(this DateTime? date)
    {
        return date?.ToSqliteDateTime();
    }

    public static DateTime Earliest(DateTime first, DateTime second)
    {
        return first <= second ? first : second;
    }

    public static DateTime Latest(DateTime first, DateTime second)
    {
        return first >= second ? first : second;
    }

    #endregion Public Methods
}
