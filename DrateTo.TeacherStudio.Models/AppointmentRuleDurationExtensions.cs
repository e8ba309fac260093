/*
 * Classifies the span between two DateTimes as an AppointmentRuleDuration. It checks the
 * calendar-day difference first and tests exact minute counts only for spans that stay within one
 * day.
 */
namespace DrateTo.TeacherStudio.Models;

public static class AppointmentRuleDurationExtensions
{
    public static AppointmentRuleDuration GetAppointmentRuleDuration(this DateTime startDate, DateTime endDate)
    {
        // Only the Date parts are compared, so 10:00 on one day to 09:00 two days later (47 hours)
        // counts as 2 days and gives Custom.
        if ((endDate.Date - startDate.Date).Days > 1)
        {
            return AppointmentRuleDuration.Custom;
        }
        else if ((endDate.Date - startDate.Date).Days == 1)
        {
            // A one-day date difference wins over the minute checks, so 23:30 to 00:00 on the next
            // day is Day, not ThirtyMinutes.
            return AppointmentRuleDuration.Day;
        }
        else if ((endDate - startDate).TotalMinutes == 30)
        {
            return AppointmentRuleDuration.ThirtyMinutes;
        }
        else if ((endDate - startDate).TotalMinutes == 45)
        {
            return AppointmentRuleDuration.FourtyFiveMinutes;
        }
        else if ((endDate - startDate).TotalMinutes == 60)
        {
            return AppointmentRuleDuration.OneHour;
        }
        else if ((endDate - startDate).TotalMinutes == 90)
        {
            return AppointmentRuleDuration.NinetyMinutes;
        }
        else if ((endDate - startDate).TotalMinutes == 120)
        {
            return AppointmentRuleDuration.TwoHours;
        }
        else
        {
            // TotalMinutes is compared for exact equality, so 30 minutes plus one second, a zero
            // or negative span, or 75 minutes all end here.
            return AppointmentRuleDuration.None;
        }
    }
}
