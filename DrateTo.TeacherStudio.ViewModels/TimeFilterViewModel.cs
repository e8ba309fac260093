using System;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A time window for the checklists page ("3 days", "1 week" ...): a date is in the filter when it
/// lies no further back from today than the span. With Weekdays, Saturdays and Sundays are not
/// counted, so "3 days" on a Monday reaches back to the Wednesday before.
/// </summary>
public class TimeFilterViewModel
{
    TimeFilterCalculationStrategy _strategy;

    public void Init(TimeSpan timeSpan, string displayTitle, TimeFilterCalculationStrategy strategy)
    {
        TimeSpan = timeSpan;
        DisplayTitle = displayTitle;
        _strategy = strategy;
    }

    public TimeSpan TimeSpan { get; private set; }

    public string DisplayTitle { get; private set; } = string.Empty;

    /// <summary>
    /// The first day inside the window.
    /// </summary>
    public DateTime StartDate
    {
        get
        {
            var date = DateTime.Today;
            if (_strategy == TimeFilterCalculationStrategy.Days)
            {
                return date.Subtract(TimeSpan);
            }
            var days = (int)TimeSpan.TotalDays;
            while (days > 0)
            {
                date = date.AddDays(-1);
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                {
                    days--;
                }
            }
            return date;
        }
    }

    public bool IsInFilter(DateTime date) => date.Date >= StartDate;
}
