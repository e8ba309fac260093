/*
 * Holds one blocking appointment span and combines its day fields with its time-of-day fields into
 * full start and end moments.
 */
namespace DrateTo.TeacherStudio.Models;

public class BlockerEvents
{
    public int appointmentId { get; set; }
        
    public int appointmentRuleId { get; set; }

    public DateTime firstDay { get; set; }
    public DateTime lastDay { get; set; }

    public TimeSpan startTime { get; set; }
    public TimeSpan endTime { get; set; }
        
    public string title { get; set; }

    /// <summary>
    /// A midnight firstDay plus a startTime of 08:15 yields 08:15 on that day.
    /// </summary>
    public DateTime FirstDayWithTime
    {
        get => firstDay + startTime;
    }

    public DateTime LastDayWithTime
    {
        get => lastDay + endTime;
    }
}
