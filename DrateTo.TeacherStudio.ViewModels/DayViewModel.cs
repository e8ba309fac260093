using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One day of the schedule or agenda. The appointments come from Init when given, else they are
/// read from the database on the first GetAppointments call.
/// </summary>
public class DayViewModel : ObservableObject
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;

    private List<AppointmentViewModel>? _appointments;

    public DayViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(DateTime date, List<AppointmentViewModel>? appointments)
    {
        Date = date.Date;
        _appointments = appointments;
    }

    public DateTime Date { get; private set; }

    public string DisplayDateHeader
    {
        get
        {
            if (Date == DateTime.Today)
                return Resources.CalendarToday;
            if (Date == DateTime.Today.AddDays(1))
                return Resources.CalendarTomorrow;
            return Date.ToString("dddd, d. MMMM");
        }
    }

    /// <summary>
    /// Appointments that lessons are blocked by are left out; all-day ones come first, the rest by
    /// start time.
    /// </summary>
    public async Task<List<AppointmentViewModel>> GetAppointments()
    {
        if (_appointments == null)
        {
            _appointments = await Task.Run(() => _dataService.GetAppointments(Date, true)
                .OrderByDescending(appointment => appointment.isAllDay)
                .ThenBy(appointment => appointment.startTime)
                .Select(appointment => _requestScopeFactory.CreateAppointment(
                    _dataService.GetCourse(appointment), appointment))
                .ToList()).ConfigureAwait(false);

            foreach (var appointment in _appointments)
            {
                appointment.Day = this;
            }
        }

        return _appointments;
    }
}
