using System.Text.Json.Serialization;
using DrateTo.Common;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// Maps to the "Appointment" table up to data model 10, when an appointment ran from startsAt to
/// endsAt. The later classes add the columns of the newer schemas.
/// </summary>
[Table("Appointment")]
public class AppointmentUntilDataModel10 : Model
{
    #region Public Properties

    [NotNull]
    public int appointmentruleFK { get; set; }

    public DateTime startsAt { get; set; }

    public DateTime endsAt { get; set; }

    public string room { get; set; }

    public string descriptionShort { get; set; }

    public string descriptionLong { get; set; }

    /// <summary>
    /// The reason of a cancellation; a cancelled appointment is one with a reason.
    /// </summary>
    public string cancellation { get; set; }

    public bool isDouble { get; set; }

    #endregion Public Properties
}

[Table("Appointment")]
public class AppointmentUntilDataModel11 : AppointmentUntilDataModel10
{
    public string oneNotePage { get; set; }
}

[Table("Appointment")]
public class AppointmentUntilDataModel15 : AppointmentUntilDataModel11
{
    public string preparations { get; set; }
}

/// <summary>
/// Data model 16 replaced startsAt and endsAt by days and times, so this class does not derive from
/// the older ones. An appointment spans firstDay to lastDay, each day from startTime to endTime.
/// </summary>
[Table("Appointment")]
public class Appointment : Model
{
    #region Public Properties

    [NotNull]
    public int appointmentruleFK { get; set; }

    /// <summary>
    /// Set for lessons only; other appointments have no course.
    /// </summary>
    public int? courseFK { get; set; }

    public int? holidayFK { get; set; }

    public DateTime firstDay { get; set; }

    public DateTime lastDay { get; set; }

    public TimeSpan startTime { get; set; }

    public TimeSpan endTime { get; set; }

    public bool isAllDay { get; set; }

    public bool? isDouble { get; set; }

    public bool? cancelsLessons { get; set; }

    /// <summary>
    /// Set when the appointment no longer follows its rule (own dates, times or room).
    /// </summary>
    public bool isDisconnected { get; set; }

    public bool isCancelled { get; set; }

    public string cancellation { get; set; }

    public string room { get; set; }

    public string descriptionShort { get; set; }

    public string descriptionLong { get; set; }

    public string preparations { get; set; }

    public string oneNotePage { get; set; }

    [Ignore]
    [JsonIgnore]
    public DateTime FirstDayWithTime => firstDay.Date + startTime;

    [Ignore]
    [JsonIgnore]
    public DateTime LastDayWithTime => lastDay.Date + endTime;

    /// <summary>
    /// Lessons are the appointments of a course.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public bool IsLesson => courseFK != null;

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// True if the date lies within firstDay to lastDay (dates only). For an all-day appointment
    /// that ends on a later day, lastDay is exclusive.
    /// </summary>
    public bool HitsDate(DateTime date)
    {
        var lastIncludedDay = isAllDay && lastDay.Date > firstDay.Date ? lastDay.Date.AddDays(-1) : lastDay.Date;
        return firstDay.Date <= date.Date && date.Date <= lastIncludedDay;
    }

    #endregion Public Methods
}

/// <summary>
/// Reads startTime and endTime as stored text, to find rows that hold ticks instead of a time
/// span text.
/// </summary>
public class AppointmentFormatFix
{
    public string startTime { get; set; }

    public string endTime { get; set; }
}

public static class AppointmentExtensions
{
    #region Public Methods

    /// <summary>
    /// The old schema marked an all-day appointment by starting and ending at midnight, ending on a
    /// later day (e.g. 3 March 00:00 to 4 March 00:00).
    /// </summary>
    public static bool LegacyIsAllDay(this DateTime startsAt, DateTime endsAt)
    {
        return startsAt.TimeOfDay == TimeSpan.Zero && endsAt.TimeOfDay == TimeSpan.Zero && endsAt.Date > startsAt.Date;
    }

    /// <summary>
    /// The display text of the appointment's first day.
    /// </summary>
    public static string GetDisplayDateString(this Appointment appointment)
    {
        return appointment.firstDay.GetDisplayDateString();
    }

    #endregion Public Methods
}
