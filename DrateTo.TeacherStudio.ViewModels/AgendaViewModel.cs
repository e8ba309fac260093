using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The agenda of the home page: this week's appointments from today on, under a heading per day.
/// One instance for the whole app.
/// </summary>
public class AgendaViewModel : ObservableRecipient
{
    /// <summary>
    /// Today and the six days after it.
    /// </summary>
    private const int AgendaDays = 7;

    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IContentDialogService _contentDialogService;
    private readonly INavigationService _navigationService;
    private readonly IDispatcherService _dispatcherService;
    private readonly SemaphoreSlim _mutex = new(1, 1);

    private ObservableCollection<object> _items = new();

    public AgendaViewModel(IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService,
        INavigationService navigationService, IDispatcherService dispatcherService)
    {
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
        _navigationService = navigationService;
        _dispatcherService = dispatcherService;
    }

    /// <summary>
    /// AgendaItemDayViewModel headings, each followed by that day's AgendaItemAppointmentViewModels.
    /// </summary>
    public ObservableCollection<object> Items => _items;

    public bool HasItems => _items.Count > 0;

    public List<MenuItemViewModel> AddMenuItems =>
    [
        new(Resources.Appointment, AddAppointmentCommand),
        new(Resources.Lesson, AddLessonCommand),
        new(Resources.EnterAttendance, AddAttendanceCommand)
    ];

    private AsyncRelayCommand _addAppointmentCommand;
    public AsyncRelayCommand AddAppointmentCommand => _addAppointmentCommand ??= new AsyncRelayCommand(async () =>
    {
        await Commands.AddAppointmentCommand(_requestScopeFactory, _contentDialogService, DateTime.Today);
        await LoadAgenda();
    });

    /// <summary>
    /// Takes attendance for a course on a date ("AddAttendanceTemplate"); without a lesson on that
    /// date an ad-hoc lesson is made. The lesson opens afterwards.
    /// </summary>
    private AsyncRelayCommand _addAttendanceCommand;
    public AsyncRelayCommand AddAttendanceCommand => _addAttendanceCommand ??= new AsyncRelayCommand(async () =>
    {
        var viewModel = _requestScopeFactory.CreateAddAttendanceDialog();
        await _contentDialogService.ShowAsync(viewModel, Resources.EnterAttendance, "AddAttendanceTemplate",
            Resources.EnterAttendanceShort, viewModel.SaveCommand, Resources.Cancel, viewModel.CancelSaveCommand);
    });

    private AsyncRelayCommand _addLessonCommand;
    public AsyncRelayCommand AddLessonCommand => _addLessonCommand ??= new AsyncRelayCommand(async () =>
    {
        await Commands.AddLessonCommand(_requestScopeFactory, _contentDialogService, DateTime.Today, null);
        await LoadAgenda();
    });

    /// <summary>
    /// The hint of an empty agenda leads to the schedule, where appointments are made.
    /// </summary>
    private RelayCommand _addCommand;
    public RelayCommand AddCommand => _addCommand ??= new RelayCommand(() => _navigationService.Navigate("Views.ScheduleView"));

    public async Task LoadAgenda()
    {
        // One load at a time; the view and the home page may both ask at once.
        await _mutex.WaitAsync();
        try
        {
            var items = new List<object>();
            for (var i = 0; i < AgendaDays; i++)
            {
                var date = DateTime.Today.AddDays(i);
                var appointments = await _requestScopeFactory.CreateDay(date).GetAppointments();
                if (appointments.Count == 0)
                {
                    continue;
                }

                items.Add(_requestScopeFactory.CreateAgendaDayItem(date));
                items.AddRange(appointments.Select(appointment => _requestScopeFactory.CreateAgendaItemAppointment(appointment)));
            }

            _dispatcherService.BeginInvoke(() =>
            {
                _items = new ObservableCollection<object>(items);
                OnPropertyChanged(nameof(Items));
                OnPropertyChanged(nameof(HasItems));
            });
        }
        finally
        {
            _mutex.Release();
        }
    }
}
