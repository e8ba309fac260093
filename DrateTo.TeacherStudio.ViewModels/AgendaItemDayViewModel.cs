using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The heading of one day in the home agenda.
/// </summary>
public class AgendaItemDayViewModel : ObservableObject
{
    private DateTime _day;

    public void Init(DateTime day)
    {
        _day = day.Date;
    }

    public DateTime Day => _day;

    /// <summary>
    /// "Today", "Tomorrow", else the long date, e.g. "Thursday, May 2, 2024".
    /// </summary>
    public string Title
    {
        get
        {
            if (_day == DateTime.Today)
            {
                return Resources.CalendarToday;
            }
            if (_day == DateTime.Today.AddDays(1))
            {
                return Resources.CalendarTomorrow;
            }
            return _day.ToString("D", CultureInfo.CurrentCulture);
        }
    }
}
