using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// Maps to the "AppointmentRule" table up to data model 10. The repetition was stored as the text
/// of RepetitionType and a rule ran from startsAt to endsAt.
/// </summary>
[Table("AppointmentRule")]
public class AppointmentRuleUntilDataModel10 : Model
{
    #region Public Properties

    /// <summary>
    /// Set for lesson rules only.
    /// </summary>
    public int? courseFK { get; set; }

    [NotNull]
    public string repetitiontypeFK { get; set; }

    public DateTime startsAt { get; set; }

    public DateTime endsAt { get; set; }

    public string title { get; set; }

    public string description { get; set; }

    public string room { get; set; }

    public bool isDouble { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// See AppointmentExtensions.LegacyIsAllDay.
    /// </summary>
    public bool LegacyIsAllDay()
    {
        return startsAt.LegacyIsAllDay(endsAt);
    }

    #endregion Public Methods
}

[Table("AppointmentRule")]
public class AppointmentRuleUntilDataModel15 : AppointmentRuleUntilDataModel10
{
    public bool cancelsLessons { get; set; }
}

/// <summary>
/// Data model 16 replaced startsAt and endsAt by days and times and the repetition text by
/// frequency (an AppointmentRuleRepetitionEnum value), so this class does not derive from the older
/// ones.
/// </summary>
[Table("AppointmentRule")]
public class AppointmentRule : Model
{
    #region Public Properties

    /// <summary>
    /// Set for lesson rules only.
    /// </summary>
    public int? courseFK { get; set; }

    public int? holidayFK { get; set; }

    public string title { get; set; }

    public string description { get; set; }

    public string room { get; set; }

    public DateTime firstDay { get; set; }

    public DateTime lastDay { get; set; }

    public TimeSpan startTime { get; set; }

    public TimeSpan endTime { get; set; }

    public int frequency { get; set; }

    public bool isAllDay { get; set; }

    public bool isDouble { get; set; }

    public bool cancelsLessons { get; set; }

    /// <summary>
    /// A rule that does not repeat but ends on a later day gives one appointment over all its days.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public bool IsMultipleDays => !((AppointmentRuleRepetitionEnum)frequency).IsRepeating() && lastDay.Date > firstDay.Date;

    #endregion Public Properties
}

/// <summary>
/// Reads startTime and endTime as stored text, see AppointmentFormatFix.
/// </summary>
public class AppointmentRuleFormatFix
{
    public string startTime { get; set; }

    public string endTime { get; set; }
}
