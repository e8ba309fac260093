/*
 * Translates AppointmentRuleRepetitionEnum values to and from the string ids stored for them. It
 * also answers whether a value repeats at all, or on a weekly cycle. GetDBId and
 * GetAppointmentRuleRepetition are inverses for the seven values that both switches name.
 */
namespace DrateTo.TeacherStudio.Models;

public static class AppointmentRuleRepetitionExtensions
{
    /// <summary>
    /// The default arm means every member except Once and Unknown reports true, including
    /// EveryThreeWeeks and EveryFourWeeks.
    /// </summary>
    public static bool IsRepeating(this AppointmentRuleRepetitionEnum appointmentRuleRepetition)
    {
        return appointmentRuleRepetition switch
        {
            AppointmentRuleRepetitionEnum.Once => false,
            AppointmentRuleRepetitionEnum.Unknown => false,
            _ => true,
        };
    }

    /// <summary>
    /// Only the four week-based cycles return true; EveryDay, EveryMonth and the rest fall to
    /// false.
    /// </summary>
    public static bool IsWeeklyRepeating(this AppointmentRuleRepetitionEnum appointmentRuleRepetition)
    {
        return appointmentRuleRepetition switch
        {
            AppointmentRuleRepetitionEnum.EveryWeek => true,
            AppointmentRuleRepetitionEnum.EveryTwoWeeks => true,
            AppointmentRuleRepetitionEnum.EveryThreeWeeks => true,
            AppointmentRuleRepetitionEnum.EveryFourWeeks => true,
            _ => false,
        };
    }

    /// <summary>
    /// EveryThreeWeeks, EveryFourWeeks and Unknown have no arm and yield string.Empty.
    /// GetAppointmentRuleRepetition reads that back as Unknown, so those cycles do not survive a
    /// round trip through these ids.
    /// </summary>
    public static string GetDBId(this AppointmentRuleRepetitionEnum appointmentRuleRepetition)
    {
        return appointmentRuleRepetition switch
        {
            AppointmentRuleRepetitionEnum.Once => "REPEAT_NONE",
            AppointmentRuleRepetitionEnum.EveryDay => "REPEAT_DAILY",
            AppointmentRuleRepetitionEnum.EveryWorkDay => "REPEAT_WORKDAILY",
            AppointmentRuleRepetitionEnum.EveryWeek => "REPEAT_WEEKLY",
            AppointmentRuleRepetitionEnum.EveryTwoWeeks => "REPEAT_BIWEEKLY",
            AppointmentRuleRepetitionEnum.EveryMonth => "REPEAT_MONTHLY",
            AppointmentRuleRepetitionEnum.EveryYear => "REPEAT_YEARLY",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "repeat_daily" or a null string falls to the
    /// default arm and gives Unknown.
    /// </summary>
    public static AppointmentRuleRepetitionEnum GetAppointmentRuleRepetition(this string appointmentRuleRepetition)
    {
        return appointmentRuleRepetition switch
        {
            "REPEAT_NONE" => AppointmentRuleRepetitionEnum.Once,
            "REPEAT_DAILY" => AppointmentRuleRepetitionEnum.EveryDay,
            "REPEAT_WORKDAILY" => AppointmentRuleRepetitionEnum.EveryWorkDay,
            "REPEAT_WEEKLY" => AppointmentRuleRepetitionEnum.EveryWeek,
            "REPEAT_BIWEEKLY" => AppointmentRuleRepetitionEnum.EveryTwoWeeks,
            "REPEAT_MONTHLY" => AppointmentRuleRepetitionEnum.EveryMonth,
            "REPEAT_YEARLY" => AppointmentRuleRepetitionEnum.EveryYear,
            _ => AppointmentRuleRepetitionEnum.Unknown,
        };
    }
}
