/*
 * Defines the five attendance states. Each state maps to its stored string id, its localized title
 * and report acronym, and its image and icon names. GetDBId and GetAttendanceStatus are inverses
 * for all five states, and the AttendanceStatus class stores a status string as its own key.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum AttendanceStatusEnum
{
    Present,
    Missing,
    Excused,
    Late,
    ExcusedLate
}

public class AttendanceStatus
{
    public AttendanceStatus() { }

    /// <summary>
    /// The status string itself is the primary key, since this class does not derive from Model and
    /// has no integer id.
    /// </summary>
    [PrimaryKey]
    public string attendanceStatus { get; set; }
}

public static class AttendanceStatusExtensions
{
    public static string GetDBId(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Present => "present",
            AttendanceStatusEnum.Missing => "unexcused_absent",
            AttendanceStatusEnum.Excused => "excused_absent",
            AttendanceStatusEnum.Late => "late",
            AttendanceStatusEnum.ExcusedLate => "excused_late",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// The default arm maps null, empty and unrecognised strings to Present, so Attendance.Merge
    /// treats a missing status as present.
    /// </summary>
    public static AttendanceStatusEnum GetAttendanceStatus(this string attendanceStatus)
    {
        return attendanceStatus switch
        {
            "present" => AttendanceStatusEnum.Present,
            "excused_absent" => AttendanceStatusEnum.Excused,
            "unexcused_absent" => AttendanceStatusEnum.Missing,
            "late" => AttendanceStatusEnum.Late,
            "excused_late" => AttendanceStatusEnum.ExcusedLate,
            _ => AttendanceStatusEnum.Present,
        };
    }

    /// <summary>
    /// Present has no arm and gives string.Empty, so only the four other states get an acronym.
    /// </summary>
    public static string GetReportAcronym(this AttendanceStatusEnum attendenceStatus)
    {
        return attendenceStatus switch
        {
            AttendanceStatusEnum.Missing => Resources.ReportAttendanceAcronymMissing,
            AttendanceStatusEnum.Excused => Resources.ReportAttendanceAcronymExcused,
            AttendanceStatusEnum.Late => Resources.ReportAttendanceAcronymLate,
            AttendanceStatusEnum.ExcusedLate => Resources.ReportAttendanceAcronymLateExcused,
            _ => string.Empty,
        };
    }

    public static string GetTitle(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Present => Resources.RemarksAttending,
            AttendanceStatusEnum.Missing => Resources.RemarksMissingNoExcuse,
            AttendanceStatusEnum.Excused => Resources.RemarksExcused,
            AttendanceStatusEnum.Late => Resources.RemarksLate,
            AttendanceStatusEnum.ExcusedLate => Resources.RemarksExcusedLate,
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Each state has its own file name here and in GetAndroidImage; the two methods use different
    /// file names.
    /// </summary>
    public static string GetImage(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Present => "AttendancePresent.png",
            AttendanceStatusEnum.Missing => "AttendanceNoExcuse.png",
            AttendanceStatusEnum.Excused => "AttendanceExcused.png",
            AttendanceStatusEnum.Late => "AttendanceLate.png",
            AttendanceStatusEnum.ExcusedLate => "AttendanceLateExcused.png",
            _ => string.Empty,
        };
    }

    public static string GetAndroidImage(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Present => "ic_person.png",
            AttendanceStatusEnum.Missing => "ic_person_questionmark.png",
            AttendanceStatusEnum.Excused => "ic_person_excused.png",
            AttendanceStatusEnum.Late => "ic_time_questionmark.png",
            AttendanceStatusEnum.ExcusedLate => "ic_time_excused.png",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Three states share the first glyph and the two late states share the second. GetModifierIcon
    /// supplies the text that tells states within a group apart: Late gives "?" and ExcusedLate
    /// gives "E".
    /// </summary>
    public static string GetIcon(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Present => "\uE77B",
            AttendanceStatusEnum.Missing => "\uE77B",
            AttendanceStatusEnum.Excused => "\uE77B",
            AttendanceStatusEnum.Late => "\uE823",
            AttendanceStatusEnum.ExcusedLate => "\uE823",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Present has no arm and returns string.Empty.
    /// </summary>
    public static string GetModifierIcon(this AttendanceStatusEnum attendanceStatus)
    {
        return attendanceStatus switch
        {
            AttendanceStatusEnum.Missing => "?",
            AttendanceStatusEnum.Excused => "E",
            AttendanceStatusEnum.Late => "?",
            AttendanceStatusEnum.ExcusedLate => "E",
            _ => string.Empty,
        };
    }
}
