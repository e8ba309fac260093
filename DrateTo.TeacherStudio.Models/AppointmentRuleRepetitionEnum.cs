/*
 * Repetition patterns for appointment rules, from a single occurrence to yearly; Unknown is zero.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum AppointmentRuleRepetitionEnum
{
    Unknown,
    Once,
    EveryDay,
    EveryWorkDay,
    EveryWeek,
    EveryTwoWeeks,
    EveryThreeWeeks,
    EveryFourWeeks,
    EveryMonth,
    EveryYear
}
