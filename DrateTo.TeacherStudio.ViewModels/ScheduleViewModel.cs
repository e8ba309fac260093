/*
 * Drives the schedule page. It keeps the visible date range and calendar mode, and merges locally
 * stored lessons and appointments with events fetched from a connected cloud calendar. It also
 * builds a 30-day agenda grouped by day. Calendar mode, provider, zoom factor and refresh token
 * live in the settings service, so most properties read and write through it instead of holding
 * their own state. LoadSchedule is the main data path: it records the dates, loads local
 * aggregates, refreshes the OAuth token when signed in, and appends cloud events that
 * GetCloudAppointments converts into the same aggregate shape. Several messenger messages lead to
 * UpdateSchedule, which reloads the agenda under a semaphore, while commands open the dialogs for
 * adding entries, accepting or cancelling days, and connecting or choosing calendars.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class ScheduleViewModel : ObservableRecipient, INavigationViewModel
{
    /// <summary>
    /// Creates the day, appointment and dialog view models this class hands to views and dialogs;
    /// GetDay, GetVisibleAppointments and every dialog command go through it.
    /// </summary>
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IDispatcherService _dispatcherService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly IContentDialogService _contentDialogService;
    private readonly IPlatformService _platformService;
    private readonly INetworkService _networkService;
    private readonly IMicrosoftLiveService _microsoftLiveService;
    private readonly IOutlookService _outlookService;
    private readonly ICachingService _cachingService;
    /// <summary>
    /// GetGoogleAppointments uses this service for the GoogleAlt provider and the v3 service for
    /// Google; both services, with the Outlook service, make up CloudProviders.
    /// </summary>
    private readonly IGoogleCalendarServicev2 _googleCalendarServicev2;
    private readonly IGoogleCalendarServicev3 _googleCalendarServicev3;
    private readonly TokenHelper _tokenHelper;

    private readonly IToastService _toastService;

    private readonly IDataService _dataService;
    private readonly INavigationService _navigationService;

    private readonly IOauthLoginService _oauthLoginService;

    /// <summary>
    /// One slot, so LoadAgendaDays runs one call at a time and overlapping reloads triggered by
    /// messages wait instead of interleaving their AgendaDays assignments.
    /// </summary>
    private SemaphoreSlim _mutex = new(1);

    public ScheduleViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory,
        INavigationService navigationService, IDispatcherService dispatcherService,
        ITeacherStudioSettingsService settingsService, IMessageBoxService messageBoxService,
        IContentDialogService contentDialogService, IPlatformService platformService,
        INetworkService networkService, IMicrosoftLiveService microsoftLiveService,
        IOutlookService outlookService, ICachingService cachingService,
        IGoogleCalendarServicev2 googleCalendarService, IGoogleCalendarServicev3 newGoogleCalendarService,
        IToastService toastService, TokenHelper tokenHelper,
        IOauthLoginService oauthLoginService)
    {
        _dataService = dataService;
        _navigationService = navigationService;
        _dispatcherService = dispatcherService;
        _settingsService = settingsService;
        _messageBoxService = messageBoxService;
        _contentDialogService = contentDialogService;
        _platformService = platformService;
        _networkService = networkService;
        _microsoftLiveService = microsoftLiveService;
        _outlookService = outlookService;
        _cachingService = cachingService;
        _googleCalendarServicev2 = googleCalendarService;
        _googleCalendarServicev3 = newGoogleCalendarService;
        _toastService = toastService;

        _requestScopeFactory = requestScopeFactory;
        _tokenHelper = tokenHelper;
        _oauthLoginService = oauthLoginService;
        // Created here so CurrentVisibleAppointments never returns null; nothing else in this
        // class replaces it.
        _currentVisibleAppointments = new ObservableCollection<AppointmentViewModel>();

        // CalendarMode is read from settings, so the starting date follows the persisted mode:
        // today in day mode, otherwise Monday of the current week. Month mode also starts on that
        // Monday, and StartDate derives the first of the month from it.
        if (CalendarMode == CalendarMode.Day)
        {
            CurrentDate = DateTime.Today;
        }
        else
        {
            CurrentDate = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
        }

        SelectedDate = CurrentDate;

        // Each handler ignores the recipient argument and passes only the message on to the
        // matching private method.
        Messenger.Register<CloseDialogMessage>(this, (r, m) => CloseDialogMessageReceived(m));
        Messenger.Register<UpdateScheduleMessage>(this, (r, m) => UpdateScheduleMessageReceived(m));

        Messenger.Register<CourseAddedMessage>(this, (r, m) => OnCourseAddedMessageReceived(m));
        // Course deletions arrive as a bare Course on the string channel "CourseDeleted"
        // (nameof(Course) + "Deleted"), not as a dedicated message type, so senders must use the
        // same token.
        Messenger.Register<Course, string>(this, nameof(Course) + "Deleted",
            (r, m) => OnCourseDeleted(m));

        Messenger.Register<DemoDataRemovedMessage>(this, (r, m) => OnDemoDataRemovedMessage(m));
        Messenger.Register<ResetAppointmentMessage>(this, (r, m) => ResetAppointmentMessage(m));

        Messenger.Register<UpdateSignInStatusMessage>(this, (r, m) => UpdateSignInStatusMessageReceived(m));

        // Sign-in state comes only from whether a refresh token is stored; no network call is made
        // here, so an expired token still counts as signed in until a refresh fails.
        IsSignedIn = !string.IsNullOrEmpty(_settingsService.CalendarRefreshToken);

        // The four modes offered for selection, each with a long label, a short label and an icon
        // string; Month is not among them.
        CalendarModes = new ObservableCollection<CalendarModeViewModel>()
        {
            new CalendarModeViewModel(CalendarMode.Day, Resources.CalendarModeDay,
                Resources.CalendarModeDay, "\xE8BF"),
            new CalendarModeViewModel(CalendarMode.WorkWeek, Resources.CalendarModeWorkWeek,
                Resources.CalendarModeWorkWeekShort, "\xE8C0"),
            new CalendarModeViewModel(CalendarMode.SixDayWeek, Resources.CalendarModeSixDayWeek,
                Resources.CalendarModeSixDayWeekShort, "\xE8C0"),
            new CalendarModeViewModel(CalendarMode.Week, Resources.CalendarModeWeek,
                Resources.CalendarModeWeek, "\xE8C0")
        };

        // Single needs exactly one match, so the stored mode must be one of the four listed above.
        // Assigning the property runs OnSelectedCalendarModeChanged, which writes the mode back to
        // settings and sends ChangeCalendarModeMessage during construction.
        SelectedCalendarMode = CalendarModes.Single(x => (int)x.Mode == _settingsService.CalendarMode);

        // ZoomFactor mirrors the setting for binding; IntervalHeight reads the setting directly
        // instead.
        ZoomFactor = _settingsService.ScheduleZoomFactor;
    }

    /// <summary>
    /// Builds a new list, with new item view models, on every read; AddMenuItems below is built
    /// once and cached.
    /// </summary>
    public List<MenuItemViewModel> MenuItems => new List<MenuItemViewModel>
    {
        new(Resources.AcceptDays, AcceptDaysCommand),
        new(Resources.CancelDays, CancelDaysCommand),
        new MenuItemSeparatorViewModel(),
        new(Resources.ConnectToCalendarHeader, ConnectToCalendarCommand),
        new(Resources.ChooseCalendars, ChooseCalendarsCommand),
        new(Resources.RefreshCalendar, RefreshCalendarCommand),
        new(Resources.Logout, DisconnectFromCalendarCommand),
        new MenuItemSeparatorViewModel(),
        new(Resources.ScheduleOptions, ShowCalendarOptionsCommand)
    };

    /// <summary>
    /// The generated CalendarModes and SelectedCalendarMode properties raise change notifications;
    /// a new SelectedCalendarMode also runs OnSelectedCalendarModeChanged at the end of the class.
    /// </summary>
    [ObservableProperty] private ObservableCollection<CalendarModeViewModel> _calendarModes;
    [ObservableProperty] private CalendarModeViewModel _selectedCalendarMode;

    private List<MenuItemViewModel> _addMenuItems;

    public List<MenuItemViewModel> AddMenuItems =>
        _addMenuItems ??= new List<MenuItemViewModel>
        {
            new(Resources.Appointment, AddAppointmentCommand),
            new(Resources.Lesson, AddLessonCommand)
        };

    public string Title => Resources.Schedule;
    public string Subtitle => string.Empty;
    public string Color => "#3B3B3B";
    public string Initials => string.Empty;
    public object ImageSource => null;

    /// <summary>
    /// Null when the selected provider does not implement ICloudCalendarService;
    /// ContinueBrowserLogin calls through this property.
    /// </summary>
    public ICloudCalendarService SelectedCloudService => SelectedProvider as ICloudCalendarService;

    /// <summary>
    /// Pixel height of one interval, taken from the zoom setting and truncated to int, e.g. a
    /// factor of 1.5 gives 150 and a factor of 0.5 gives 50.
    /// </summary>
    public int IntervalHeight => (int)(_settingsService.ScheduleZoomFactor * 100);

    [ObservableProperty] private float _zoomFactor;

    /// <summary>
    /// Read-only; LoadAgendaDays writes the backing field and raises the notification itself.
    /// </summary>
    public bool HasAgenda => _hasAgenda;

    public ObservableCollection<AppointmentsDayGroup> AgendaDays
    {
        get => _agendaDays;
        set => SetProperty(ref _agendaDays, value);
    }

    /// <summary>
    /// Asks the data service on every read; this class raises no change notification for it.
    /// </summary>
    public bool HasAppointments => _dataService.HasAppointments();

    public bool IsAddingLesson
    {
        get => _isAddingLesson;
        set
        {
            SetProperty(ref _isAddingLesson, value);
            // CanAddLessonCommand reads the backing flag, so the command must be re-queried each
            // time the flag changes to disable the button while an add flow is open.
            AddLessonCommand.NotifyCanExecuteChanged();
        }
    }

    /// <summary>
    /// Asks the factory for a new DayViewModel on every read.
    /// </summary>
    public DayViewModel Today => GetDay(DateTime.Today);

    /// <summary>
    /// No backing field; the value is the int stored in settings, cast to the enum.
    /// </summary>
    public CalendarMode CalendarMode
    {
        get => (CalendarMode)_settingsService.CalendarMode;
        set
        {
            _settingsService.CalendarMode = (int)value;
            // Notifies the two mode flags and broadcasts the change, but not Header, StartDate or
            // WeekDayCount; listeners of ChangeCalendarModeMessage have to react to those.
            OnPropertyChanged(nameof(CalendarMode));
            OnPropertyChanged(nameof(IsInMonthMode));
            OnPropertyChanged(nameof(IsInDayMode));
            Messenger.Send(new ChangeCalendarModeMessage(value));
        }
    }

    public bool IsInMonthMode => CalendarMode == CalendarMode.Month;
    public bool IsInDayMode => CalendarMode == CalendarMode.Day;

    /// <summary>
    /// Localized week acronym followed by the ISO-8601 week number of CurrentDate.
    /// </summary>
    public string CalendarWeekText => $"{Resources.CalendarWeekAcronym} {CurrentDate.GetIso8601WeekOfYear()}";

    /// <summary>
    /// All three week modes snap back to Monday, so a work week or six-day week also starts on
    /// Monday. Month snaps to the first of the month, and any other mode falls back to CurrentDate.
    /// </summary>
    public DateTime StartDate
    {
        get
        {
            switch (CalendarMode)
            {
                case CalendarMode.Day:
                    return CurrentDate;
                case CalendarMode.Week:
                    return CurrentDate.StartOfWeek(DayOfWeek.Monday);
                case CalendarMode.WorkWeek:
                    return CurrentDate.StartOfWeek(DayOfWeek.Monday);
                case CalendarMode.SixDayWeek:
                    return CurrentDate.StartOfWeek(DayOfWeek.Monday);
                case CalendarMode.Month:
                    return CurrentDate.StartOfMonth();
            }

            return CurrentDate;
        }
    }

    /// <summary>
    /// Number of day columns starting at StartDate: for example, SixDayWeek gives 6 columns, Monday
    /// to Saturday. Month uses 7 columns, one per weekday, and any other mode gives 0.
    /// </summary>
    public int WeekDayCount
    {
        get
        {
            switch (CalendarMode)
            {
                case CalendarMode.Day:
                    return 1;
                case CalendarMode.Week:
                    return 7;
                case CalendarMode.WorkWeek:
                    return 5;
                case CalendarMode.SixDayWeek:
                    return 6;
                case CalendarMode.Month:
                    return 7;
            }

            return 0;
        }
    }

    public DateTime SelectedDate
    {
        get => _selectedDate;
        set => SetProperty(ref _selectedDate, value);
    }

    public DateTime CurrentDate
    {
        get => _currentDate;
        set
        {
            // The early return stops the three extra notifications below from firing when the date
            // is unchanged; SetProperty alone would skip only its own notification.
            if (_currentDate == value)
            {
                return;
            }

            SetProperty(ref _currentDate, value);
            OnPropertyChanged(nameof(Header));
            OnPropertyChanged(nameof(StartDate));
            OnPropertyChanged(nameof(CalendarWeekText));
        }
    }

    /// <summary>
    /// LoadSchedule replaces the whole collection instead of mutating it; GetVisibleAppointments
    /// maps it to view models.
    /// </summary>
    public ObservableCollection<CourseAppointmentAppointmentRuleAggregate> VisibleAppointments
    {
        get => _visibleAppointments;
        set => SetProperty(ref _visibleAppointments, value);
    }

    public bool IsSignedIn
    {
        get => _isSignedIn;
        set
        {
            SetProperty(ref _isSignedIn, value);
            // All four calendar commands base their can-execute on this flag, so each one is
            // re-queried on every change.
            ConnectToCalendarCommand.NotifyCanExecuteChanged();
            DisconnectFromCalendarCommand.NotifyCanExecuteChanged();
            RefreshCalendarCommand.NotifyCanExecuteChanged();
            ChooseCalendarsCommand.NotifyCanExecuteChanged();
        }
    }

    private DateTime _selectedDate;
    private DateTime _currentDate;

    /// <summary>
    /// Set to today's date at the start of each GetAgendaDays call, and read only there.
    /// </summary>
    private DateTime? _agendaLoadingDate = null;

    private ObservableCollection<CourseAppointmentAppointmentRuleAggregate> _visibleAppointments;

    /// <summary>
    /// Filled lazily by CloudProviders.
    /// </summary>
    private List<ICloudProvider> _cloudProviders;
    private ICloudProvider _selectedCloudProvider;

    private ObservableCollection<AppointmentViewModel> _currentVisibleAppointments;

    private bool _isAddingLesson;

    private bool _isSignedIn;
    /// <summary>
    /// Set while RefreshCalendarCommandExecute runs, so that neither refresh nor calendar choice
    /// can start again until it finishes.
    /// </summary>
    private bool _isRefreshingCalendar;

    /// <summary>
    /// Makes the automatic jump to the running lesson happen at most once for each instance.
    /// </summary>
    private bool _lessonNavigationOnStartupFinished = false;
    private ObservableCollection<AppointmentsDayGroup> _agendaDays;

    /// <summary>
    /// The date list last passed to LoadSchedule. Disconnect, refresh and confirm reuse it to
    /// reload the same range; it stays null until LoadSchedule first runs.
    /// </summary>
    private List<DateTime> _currentVisibleDates;

    /// <summary>
    /// Expects the dates in ascending order, because the cloud fetchers use the first and last
    /// entries as the range bounds.
    /// </summary>
    public async Task LoadSchedule(List<DateTime> dates)
    {
        _currentVisibleDates = dates;

        // The local query runs on the thread pool; the list it returns is then extended in place
        // with cloud entries.
        var visibleAppointments = await Task.Run(() => _dataService.GetCourseAppointmentAppointmentRules(dates));

        if (_isSignedIn)
        {
            // Cloud events are added only when the token refresh succeeds; if the refresh fails,
            // the schedule shows local entries only and this method reports nothing.
            if (await _oauthLoginService.RefreshAccessToken(SelectedProvider as IOAuthService,
                    OAuthLoginCause.Schedule))
            {
                var cloudAppointmentRules = await GetCloudAppointments(dates);

                foreach (var cloudAppointmentRule in cloudAppointmentRules)
                {
                    visibleAppointments.Add(cloudAppointmentRule);
                }
            }
        }

        // A new collection is assigned so bound views get one replacement notification instead of
        // one notification for each added item.
        VisibleAppointments = new ObservableCollection<CourseAppointmentAppointmentRuleAggregate>(visibleAppointments);
    }

    private bool _hasAgenda;

    /// <summary>
    /// Id of the appointment last opened automatically, so the same running lesson is not opened
    /// twice.
    /// </summary>
    private int _lastNavigatedAppointment;

    /// <summary>
    /// Always returns a list. A null date list gives an empty one, and any exception from a
    /// provider becomes a long toast showing the exception type and message; entries added before
    /// the failure are still returned.
    /// </summary>
    public async Task<IList<CourseAppointmentAppointmentRuleAggregate>> GetCloudAppointments(List<DateTime> dates)
    {
        var result = new List<CourseAppointmentAppointmentRuleAggregate>();
        if (dates == null)
        {
            return result;
        }

        // One Random is shared by both converters. Cloud entries get random int ids instead of
        // provider ids, so the ids change on every load and can coincide with each other or with
        // local ids.
        Random idRandomized = new Random();

        try
        {
            // SelectedProvider is resolved with Single inside the try block, so a stored provider
            // that matches no service ends up in the toast as well.
            switch (SelectedProvider.CloudProvider)
            {
                case CloudProvider.Microsoft:
                    await GetMicrosoftAppointments(dates, result, idRandomized);
                    break;
                case CloudProvider.Google:
                    await GetGoogleAppointments(dates, result, idRandomized);
                    break;
                case CloudProvider.GoogleAlt:
                    await GetGoogleAppointments(dates, result, idRandomized);
                    break;


                // These providers add no cloud entries.
                case CloudProvider.Untis:
                case CloudProvider.None:
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            _toastService.Show(Resources.GetCloudAppointmentsFailedCaption,
                ex.GetType() + ": " + ex.Message, ToastDuration.Long);
        }

        return result;
    }

    /// <summary>
    /// Fetches Google events for the range, splits multi-day all-day events into single days, and
    /// converts every event into a cloud aggregate appended to result.
    /// </summary>
    private async Task GetGoogleAppointments(List<DateTime> dates,
        List<CourseAppointmentAppointmentRuleAggregate> result, Random idRandomized)
    {
        var calendarService = SelectedProvider.CloudProvider == CloudProvider.GoogleAlt
            ? _googleCalendarServicev2
            : _googleCalendarServicev3;

        // When the settings list calendar ids, each non-empty id is queried and the results are
        // concatenated; with no ids, the service's default GetEvents is used instead.
        var calIds = _settingsService.GetCalendarIds();

        List<GoogleCalendarEvent> googleCalendarEvents = new List<GoogleCalendarEvent>();

        if (calIds is not null && calIds.Length > 0)
        {
            foreach (var calId in calIds)
            {
                if (!string.IsNullOrEmpty(calId))
                {
                    // The range runs from the first date at midnight to the last date at 23:59:59;
                    // for example, a Monday-to-Sunday list covers Monday 00:00 to Sunday 23:59:59.
                    googleCalendarEvents.AddRange(await calendarService.GetEventsByCalendar(calId, dates.First(),
                        dates.Last().Add(new TimeSpan(23, 59, 59))));
                }
            }
        }
        else
        {
            googleCalendarEvents = await calendarService.GetEvents(dates.First(), dates.Last().Add(new TimeSpan(23, 59, 59)));
        }

        // A null or empty result adds nothing to the output list.
        if (googleCalendarEvents == null || googleCalendarEvents.Count == 0)
        {
            return;
        }

        List<GoogleCalendarEvent> associatedEvents = new List<GoogleCalendarEvent>();

        foreach (GoogleCalendarEvent gce in googleCalendarEvents)
        {
            // Only all-day events have Start.Date set, so only they are clamped. An event that
            // began before the range now starts on the first visible day, and the split below
            // creates days only from there on.
            if (gce.Start.Date != null && gce.Start.Date < dates.First())
            {
                gce.Start.Date = dates.First();
            }
        }

        foreach (GoogleCalendarEvent gce in googleCalendarEvents)
        {
            if (gce.Start.Date != null)
            {
                // End.Date is exclusive. For example, a start on Monday with an end on Friday
                // spans 4 days: the loop clones Tuesday, Wednesday and Thursday, each ending the
                // next day, and the original is trimmed to Monday, which gives 4 one-day events.
                var daysSpanned = ((TimeSpan)(gce.End.Date! - (DateTime)gce.Start.Date)).TotalDays;
                if (daysSpanned > 1)
                {
                    for (int i = 0; i < daysSpanned - 1; i++)
                    {
                        GoogleCalendarEvent associated = gce.Clone();
                        // Each clone gets both Date and DateTime set, so the conversion below sees
                        // a one-day all-day event.
                        associated.Start.Date = ((DateTime)gce.Start.Date!).AddDays(i + 1);
                        associated.Start.DateTime = associated.Start.Date;
                        associated.End.Date =
                            ((DateTime)associated.Start.Date!).AddDays(
                                1); // End dates in calendar events are exclusive -> when we spand 5 days, meaning we need to add 4 days and then add the last day for end event date
                        associated.End.DateTime = associated.End.Date;
                        associatedEvents.Add(associated);
                    }

                    // Runs after the clones are built, which leaves the original with only its
                    // first day.
                    gce.End.Date = ((DateTime)gce.Start.Date!).AddDays(1);
                    gce.End.DateTime = gce.End.Date;
                }
            }
        }

        // Clones are appended only after the loops, because adding to a List while a foreach walks
        // it throws InvalidOperationException.
        if (associatedEvents?.Count > 0)
        {
            googleCalendarEvents.AddRange(associatedEvents);
        }

        foreach (var googleCalendarEvent in googleCalendarEvents)
        {
            // A set Start.Date marks an all-day event, which keeps its calendar dates and gets
            // zero times. A timed event is converted to local time before its date and time of day
            // are split.
            var isAllDay = googleCalendarEvent.Start.Date != null;

            var appointment = new Appointment
            {
                descriptionShort = googleCalendarEvent.Summary,
                descriptionLong = googleCalendarEvent.Description,
                firstDay = isAllDay ? googleCalendarEvent.Start.Date.Value.Date : googleCalendarEvent.Start.DateTime.Value.ToLocalTime().Date,
                startTime = isAllDay ? new TimeSpan() : googleCalendarEvent.Start.DateTime.Value.ToLocalTime().TimeOfDay,
                lastDay = isAllDay ? googleCalendarEvent.End.Date.Value.Date : googleCalendarEvent.End.DateTime.Value.ToLocalTime().Date,
                endTime = isAllDay ? new TimeSpan() : googleCalendarEvent.End.DateTime.Value.ToLocalTime().TimeOfDay,
                id = idRandomized.Next(),
                isAllDay = isAllDay
            };

            // Wraps the appointment as a cloud aggregate with a one-off rule that copies its
            // fields. The room stays at its default because no room was set above, and LoadingDate
            // is the first visible date.
            result.Add(new CourseAppointmentAppointmentRuleAggregate()
            {
                IsCloudAppointment = true,
                Appointment = appointment,
                AppointmentRule = new AppointmentRule()
                {
                    title = appointment.descriptionShort,
                    description = appointment.descriptionLong,
                    firstDay = appointment.firstDay,
                    lastDay = appointment.lastDay,
                    startTime = appointment.startTime,
                    endTime = appointment.endTime,
                    room = appointment.room,
                    id = appointment.id,
                    isAllDay = appointment.isAllDay,
                    frequency = (int)AppointmentRuleRepetitionEnum.Once
                },
                LoadingDate = dates.First()
            });
        }
    }

    /// <summary>
    /// Follows the same path as the Google fetch, with three differences: every event's start is
    /// clamped, all-day events are recognised by LegacyIsAllDay, and the rule gets no frequency.
    /// </summary>
    private async Task GetMicrosoftAppointments(List<DateTime> dates,
        List<CourseAppointmentAppointmentRuleAggregate> result, Random idRandomized)
    {
        // Calendar ids are handled the same way as in the Google path: each non-empty id is
        // queried separately, and with no ids the default GetEvents call runs.
        var calIds = _settingsService.GetCalendarIds();

        List<OutlookEvent> outlookEvents = new List<OutlookEvent>();

        if (calIds is not null && calIds.Length > 0)
        {
            foreach (var calId in calIds)
            {
                if (!string.IsNullOrEmpty(calId))
                {
                    outlookEvents.AddRange(await _outlookService.GetEvents(calId, dates.First(),
                        dates.Last().Add(new TimeSpan(23, 59, 59))));
                }
            }
        }
        else
        {
            outlookEvents = await _outlookService.GetEvents(dates.First(),
                dates.Last().Add(new TimeSpan(23, 59, 59)));
        }

        if (outlookEvents == null || outlookEvents.Count == 0)
        {
            return;
        }

        List<OutlookEvent> associatedEvents = new List<OutlookEvent>();

        foreach (var outlookEvent in outlookEvents)
        {
            // Unlike the Google path, this clamps timed events too, moving any start before the
            // range to the first visible date at midnight.
            if (outlookEvent.Start.DateTime < dates.First())
            {
                outlookEvent.Start.DateTime = dates.First();
            }
        }

        foreach (var outlookEvent in outlookEvents)
        {
            if (outlookEvent.Start.DateTime.LegacyIsAllDay(outlookEvent.End.DateTime))
            {
                // End is exclusive; for example, a three-day span gives 2 clones for the second
                // and third day, and the original is trimmed below to its first day.
                var daysSpanned = (outlookEvent.End.DateTime - outlookEvent.Start.DateTime).TotalDays;
                if (daysSpanned > 1)
                {
                    for (int i = 0; i < daysSpanned - 1; i++)
                    {
                        var associated = outlookEvent.Clone();

                        associated.Start.DateTime = outlookEvent.Start.DateTime.AddDays(i + 1);
                        associated.End.DateTime = associated.Start.DateTime
                            .AddDays(1); // End dates in calendar events are exclusive -> when we spand 5 days, meaning we need to add 4 days and then add the last day for end event date
                        associatedEvents.Add(associated);
                    }
                }

                // This trim runs for every all-day event, single-day ones included, and sets the
                // end to the start plus one day.
                outlookEvent.End.DateTime = outlookEvent.Start.DateTime.AddDays(1);
            }
        }

        if (associatedEvents?.Count > 0)
        {
            outlookEvents.AddRange(associatedEvents);
        }

        foreach (var outlookEvent in outlookEvents)
        {
            // A timed event takes its days from the local time, as its times of day do; an all-day
            // event keeps the dates as given.
            var isAllDay = outlookEvent.Start.DateTime.LegacyIsAllDay(outlookEvent.End.DateTime);
            // startTime and endTime are taken from local time even for all-day events, whereas the
            // Google path sets them to zero.
            var appointment = new Appointment
            {
                descriptionShort = outlookEvent.Subject,
                descriptionLong = outlookEvent.BodyPreview,
                firstDay = isAllDay ? outlookEvent.Start.DateTime.Date : outlookEvent.Start.DateTime.ToLocalTime().Date,
                startTime = outlookEvent.Start.DateTime.ToLocalTime().TimeOfDay,
                lastDay = isAllDay ? outlookEvent.End.DateTime.Date : outlookEvent.End.DateTime.ToLocalTime().Date,
                endTime = outlookEvent.End.DateTime.ToLocalTime().TimeOfDay,
                id = idRandomized.Next(),
                isAllDay = isAllDay
            };

            // No frequency is assigned to this rule, unlike the Google path, which sets it to
            // Once.
            result.Add(new CourseAppointmentAppointmentRuleAggregate()
            {
                IsCloudAppointment = true,
                Appointment = appointment,
                AppointmentRule = new AppointmentRule()
                {
                    title = appointment.descriptionShort,
                    description = appointment.descriptionLong,
                    firstDay = appointment.firstDay,
                    lastDay = appointment.lastDay,
                    startTime = appointment.startTime,
                    endTime = appointment.endTime,
                    room = appointment.room,
                    id = appointment.id,
                    isAllDay = appointment.isAllDay
                },
                LoadingDate = dates.First()
            });
        }
    }

    public ObservableCollection<AppointmentViewModel> CurrentVisibleAppointments => _currentVisibleAppointments;

    /// <summary>
    /// Day mode shows a relative word for yesterday, today or tomorrow and otherwise the short date
    /// pattern "d". The week modes use GetWeekHeader, Month shows the culture's month name and the
    /// year, and any other mode gives an empty string.
    /// </summary>
    public string Header
    {
        get
        {
            switch (CalendarMode)
            {
                case CalendarMode.Day:
                    if (CurrentDate.Date == DateTime.Today)
                        return Resources.CalendarToday;
                    if (CurrentDate.Date == DateTime.Today.AddDays(-1))
                        return Resources.CalendarYesterday;
                    if (CurrentDate.Date == DateTime.Today.AddDays(1))
                        return Resources.CalendarTomorrow;
                    return CurrentDate.ToString("d");
                case CalendarMode.Week:
                    return GetWeekHeader();
                case CalendarMode.WorkWeek:
                    return GetWeekHeader();
                case CalendarMode.SixDayWeek:
                    return GetWeekHeader();
                case CalendarMode.Month:
                    // MonthNames is zero-based, hence Month - 1; March, for example, reads index
                    // 2.
                    return string.Format("{0} {1}", DateTimeFormatInfo.CurrentInfo.MonthNames[CurrentDate.Month - 1],
                        CurrentDate.Year);
            }

            return string.Empty;
        }
    }

    public List<ICloudProvider> CloudProviders
    {
        get
        {
            // Built once, in the order Outlook, Google v2, Google v3.
            _cloudProviders ??= new List<ICloudProvider>()
            {
                _outlookService,
                _googleCalendarServicev2,
                _googleCalendarServicev3
            };

            return _cloudProviders;
        }
    }

    public ICloudProvider SelectedProvider
    {
        // The provider is stored in settings as the int of its CloudProvider value; Single throws
        // unless exactly one listed service reports that value.
        get => CloudProviders
            .Single(cp => (int)cp.CloudProvider == _settingsService.CalendarProvider);
        set
        {
            // A null or unchanged provider leaves settings untouched; no change notification is
            // raised in either case.
            if (value == null || _settingsService.CalendarProvider == (int)value.CloudProvider)
            {
                return;
            }

            _settingsService.CalendarProvider = (int)value.CloudProvider;
        }
    }

    private RelayCommand _increaseZoomScaleCommand;
    /// <summary>
    /// Increases the zoom scale
    /// </summary>
    public RelayCommand IncreaseZoomScaleCommand => _increaseZoomScaleCommand ??=
        new RelayCommand(IncreaseZoomScaleCommandExecute, CanIncreaseZoomScaleCommand);

    private bool CanIncreaseZoomScaleCommand()
    {
        // 3 is the upper zoom bound; the decrease command uses 0.5 as the lower one.
        return _settingsService.ScheduleZoomFactor < (float)3;
    }

    private void IncreaseZoomScaleCommandExecute()
    {
        // Steps by 0.1 but stops at 3; for example, 2.95 becomes 3 instead of 3.05.
        _settingsService.ScheduleZoomFactor = Math.Min((float)3, _settingsService.ScheduleZoomFactor + 0.1f);

        UpdateZoomControls();
    }

    private RelayCommand _decreaseZoomScaleCommand;
    /// <summary>
    /// Decreases the zoom scale
    /// </summary>
    public RelayCommand DecreaseZoomScaleCommand => _decreaseZoomScaleCommand ??=
        new RelayCommand(DecreaseZoomScaleCommandExecute, CanDecreaseZoomScaleCommand);

    private bool CanDecreaseZoomScaleCommand()
    {
        return _settingsService.ScheduleZoomFactor > 0.5f;
    }

    private void DecreaseZoomScaleCommandExecute()
    {
        // Steps down by 0.1 but stops at 0.5; for example, 0.55 becomes 0.5.
        _settingsService.ScheduleZoomFactor = Math.Max(0.5f, _settingsService.ScheduleZoomFactor - 0.1f);

        UpdateZoomControls();
    }

    /// <summary>
    /// The setting is written first. This method copies it into ZoomFactor, raises IntervalHeight
    /// because that value is computed from settings, and re-queries both commands so the one at its
    /// bound disables.
    /// </summary>
    private void UpdateZoomControls()
    {
        this.ZoomFactor = _settingsService.ScheduleZoomFactor;
        OnPropertyChanged(nameof(this.IntervalHeight));
        OnPropertyChanged(nameof(this.ZoomFactor));
        IncreaseZoomScaleCommand.NotifyCanExecuteChanged();
        DecreaseZoomScaleCommand.NotifyCanExecuteChanged();
    }

    private RelayCommand _cancelDaysCommand;

    public RelayCommand CancelDaysCommand => _cancelDaysCommand ??= new RelayCommand(CancelDaysCommandExecute);

    /// <summary>
    /// Accept and cancel share one factory call and one dialog template: true selects cancel mode
    /// here and false selects accept mode below. In both, the primary button runs the dialog view
    /// model's ConfirmCancelDaysCommand.
    /// </summary>
    private async void CancelDaysCommandExecute()
    {
        // The starting date comes from the shared Commands helper, based on navigation state, the
        // mode and CurrentDate.
        var dateForDialog = GetInitialDateForDialog();
        var cancelDaysViewModel = _requestScopeFactory.CreateAcceptCancelDays(dateForDialog, true);
        await _contentDialogService.ShowAsync(cancelDaysViewModel,
            Resources.CancelDays,
            "AcceptCancelDaysTemplate",
            Resources.CancelDays,
            cancelDaysViewModel.ConfirmCancelDaysCommand,
            Resources.Cancel);
    }

    private RelayCommand _acceptDaysCommand;

    public RelayCommand AcceptDaysCommand => _acceptDaysCommand ??= new RelayCommand(AcceptDaysCommandExecute);

    private async void AcceptDaysCommandExecute()
    {
        var dateForDialog = GetInitialDateForDialog();
        var acceptDaysViewModel = _requestScopeFactory.CreateAcceptCancelDays(dateForDialog, false);
        await _contentDialogService.ShowAsync(acceptDaysViewModel,
            Resources.AcceptDays,
            "AcceptCancelDaysTemplate",
            Resources.AcceptDays,
            acceptDaysViewModel.ConfirmCancelDaysCommand,
            Resources.Cancel);
    }

    private RelayCommand _showCalendarOptionsCommand;

    public RelayCommand ShowCalendarOptionsCommand =>
        _showCalendarOptionsCommand ??= new RelayCommand(ShowCalendarOptionsCommandExecute);

    /// <summary>
    /// The options dialog has no view model and only a close button.
    /// </summary>
    private async void ShowCalendarOptionsCommandExecute()
    {
        await _contentDialogService.ShowAsync(
            null,
            Resources.ScheduleOptions,
            "ScheduleOptionsTemplate",
            Resources.Close);
    }

    private RelayCommand _showTodayCommand;

    public RelayCommand ShowTodayCommand => _showTodayCommand ??= new RelayCommand(ShowTodayCommandExecute);

    /// <summary>
    /// Sets CurrentDate to today in every mode, then sends MoveToCalendarDateMessage so listeners
    /// move to today as well.
    /// </summary>
    private void ShowTodayCommandExecute()
    {
        CurrentDate = DateTime.Today;
        Messenger.Send(new MoveToCalendarDateMessage(DateTime.Today));
    }

    private RelayCommand<string> _changeCalendarModeCommand;

    public RelayCommand<string> ChangeCalendarModeCommand =>
        _changeCalendarModeCommand ??= new RelayCommand<string>(ChangeCalendarModeCommandExecute);

    private void ChangeCalendarModeCommandExecute(string calendarMode)
    {
        // The parameter must be a string holding the enum's integer value; Convert.ToInt32 throws
        // FormatException on anything else.
        CalendarMode = (CalendarMode)Convert.ToInt32(calendarMode);
    }

    private RelayCommand _nextPageCommand;

    public RelayCommand NextPageCommand => _nextPageCommand ??= new RelayCommand(NextPageCommandExecute);

    /// <summary>
    /// All week modes move by 7 days whatever their column count. Month uses AddMonths, which keeps
    /// the day of the month or uses the last day of shorter months.
    /// </summary>
    private void NextPageCommandExecute()
    {
        switch (CalendarMode)
        {
            case CalendarMode.Day:
                CurrentDate = CurrentDate.AddDays(1);
                break;
            case CalendarMode.Week:
                CurrentDate = CurrentDate.AddDays(7);
                break;
            case CalendarMode.WorkWeek:
                CurrentDate = CurrentDate.AddDays(7);
                break;
            case CalendarMode.SixDayWeek:
                CurrentDate = CurrentDate.AddDays(7);
                break;
            case CalendarMode.Month:
                CurrentDate = CurrentDate.AddMonths(1);
                break;
        }
    }

    private RelayCommand _previousPageCommand;

    public RelayCommand PreviousPageCommand =>
        _previousPageCommand ??= new RelayCommand(PreviousPageCommandExecute);

    /// <summary>
    /// Mirrors NextPageCommandExecute with negative steps.
    /// </summary>
    private void PreviousPageCommandExecute()
    {
        switch (CalendarMode)
        {
            case CalendarMode.Day:
                CurrentDate = CurrentDate.AddDays(-1);
                break;
            case CalendarMode.Week:
                CurrentDate = CurrentDate.AddDays(-7);
                break;
            case CalendarMode.WorkWeek:
                CurrentDate = CurrentDate.AddDays(-7);
                break;
            case CalendarMode.SixDayWeek:
                CurrentDate = CurrentDate.AddDays(-7);
                break;
            case CalendarMode.Month:
                CurrentDate = CurrentDate.AddMonths(-1);
                break;
        }
    }

    private RelayCommand _addAppointmentCommand;

    public RelayCommand AddAppointmentCommand =>
        _addAppointmentCommand ??= new RelayCommand(addAppointmentCommandExecute);

    /// <summary>
    /// Delegates to the shared Commands helper with the current mode and date.
    /// </summary>
    private async void addAppointmentCommandExecute()
    {
        await Commands.AddAppointmentCommand(_navigationService, _requestScopeFactory, _contentDialogService, CalendarMode,
            CurrentDate);
    }

    private RelayCommand<CourseViewModel> _addLessonCommand;

    public RelayCommand<CourseViewModel> AddLessonCommand =>
        _addLessonCommand ??= new RelayCommand<CourseViewModel>(AddLessonCommandExecute, CanAddLessonCommand);

    /// <summary>
    /// The parameter is ignored. The command is enabled only when no add flow is running and
    /// GetCourses(false, false) returns at least one course.
    /// </summary>
    private bool CanAddLessonCommand(CourseViewModel course)
    {
        return !_isAddingLesson &&
               _dataService.GetCourses(false, false).Any();
    }

    private RelayCommand<AppointmentViewModel> _extendAppointmentRuleCommand;

    public RelayCommand<AppointmentViewModel> ExtendAppointmentRuleCommand => _extendAppointmentRuleCommand ??=
        new RelayCommand<AppointmentViewModel>(ExtendAppointmentRuleCommandExecute,
            CanExtendAppointmentRuleCommand);

    /// <summary>
    /// A null parameter disables the command. An appointment with no course, or with a course that
    /// is not hidden, enables it.
    /// </summary>
    private bool CanExtendAppointmentRuleCommand(AppointmentViewModel appointment)
    {
        if (appointment != null)
        {
            var course = _dataService.GetCourse(appointment.Appointment);
            return course == null || !course.isHidden;
        }

        return false;
    }

    /// <summary>
    /// Opens an add dialog prefilled from an existing appointment and dated at the next occurrence,
    /// which CalculateNextDateTime derives from the rule's frequency and the appointment's first
    /// day. Appointments without a course open the appointment dialog; appointments with one open
    /// the lesson dialog.
    /// </summary>
    private async void ExtendAppointmentRuleCommandExecute(AppointmentViewModel appointmentViewModel)
    {
        var appointment = appointmentViewModel.Appointment;
        var appointmentRule = _dataService.GetAppointmentRule(appointment);
        var course = _dataService.GetCourse(appointment);

        var appointmentRuleFrequency = (AppointmentRuleRepetitionEnum)appointmentRule.frequency;

        var nextDateTime =
            _dataService.CalculateNextDateTime(appointmentRuleFrequency, appointment.firstDay);

        if (course == null)
        {
            var addAppointmentViewModel = _requestScopeFactory.CreateAddAppointment(nextDateTime);

            addAppointmentViewModel.Title = appointment.descriptionShort;

            addAppointmentViewModel.SelectedFrequency = appointmentRuleFrequency;

            // Time fields are filled only for timed appointments, and SetTimeCommand runs before
            // the times are assigned.
            if (!appointment.isAllDay)
            {
                addAppointmentViewModel.SetTimeCommand.Execute(null);
                addAppointmentViewModel.StartsAtTime = appointment.startTime;
                addAppointmentViewModel.EndsAtTime = appointment.endTime;
            }

            addAppointmentViewModel.Location = appointment.room;

            await _contentDialogService.ShowAsync(
                addAppointmentViewModel,
                Resources.AddAppointment,
                "AddAppointmentTemplate",
                Resources.Add,
                addAppointmentViewModel.SaveCommand,
                Resources.Cancel);
        }
        else
        {
            var addLessonViewModel = _requestScopeFactory.CreateAddLesson(null, nextDateTime);

            // The course is matched by id among the dialog's own list and stays null when it is
            // not listed there.
            addLessonViewModel.SelectedCourse =
                addLessonViewModel.Courses.FirstOrDefault(
                    course_ => course_.Course.id == course.id);

            addLessonViewModel.SelectedFrequency = appointmentRuleFrequency;
            // Unlike the appointment branch, the lesson branch always switches to timed entry and
            // copies the times.
            addLessonViewModel.SetTimeCommand.Execute(null);
            addLessonViewModel.StartsAtTime = appointment.startTime;
            addLessonViewModel.EndsAtTime = appointment.endTime;
            addLessonViewModel.Room = appointment.room;
            addLessonViewModel.IsDouble = appointmentRule.isDouble;

            await _contentDialogService.ShowAsync(
                addLessonViewModel,
                Resources.AddLesson,
                "AddLessonTemplate",
                Resources.Add,
                addLessonViewModel.SaveCommand,
                Resources.Cancel);
        }
    }

    private async void AddLessonCommandExecute(CourseViewModel course)
    {
        // The flag stays true for the whole awaited add flow, which keeps AddLessonCommand
        // disabled until the flow returns.
        IsAddingLesson = true;
        await Commands.AddLessonCommand(_navigationService, _requestScopeFactory, _contentDialogService, CalendarMode,
            CurrentDate, course?.Course);

        IsAddingLesson = false;
    }

    private RelayCommand _connectToCalendarCommand;

    public RelayCommand ConnectToCalendarCommand =>
        _connectToCalendarCommand ??= new RelayCommand(ConnectToCalendarCommandExecute, CanConnectToCalenderCommand);

    private bool CanConnectToCalenderCommand()
    {
        return !IsSignedIn;
    }

    /// <summary>
    /// The dialog binds to this view model itself, and its primary button runs
    /// ConfirmConnectionToCalendarCommand.
    /// </summary>
    private async void ConnectToCalendarCommandExecute()
    {
        await _contentDialogService.ShowAsync(
            this,
            Resources.ConnectToCalendarHeader,
            "ConnectToCalendarTemplate",
            Resources.Connect,
            ConfirmConnectionToCalendarCommand,
            Resources.Cancel);
    }

    private RelayCommand _disconnectFromCalendarCommand;

    public RelayCommand DisconnectFromCalendarCommand => _disconnectFromCalendarCommand ??=
        new RelayCommand(DisconnectFromCalendarCommandExecute, CanDisconnectFromCalendarCommand);

    private bool CanDisconnectFromCalendarCommand()
    {
        return IsSignedIn;
    }

    /// <summary>
    /// Clearing the refresh token is what signs the user out, since IsSignedIn derives from it. All
    /// cache entries with the "cloudschedule" prefix are dropped so a later connection does not
    /// reuse old events. The range is then reloaded without cloud data, and UpdateScheduleMessage,
    /// which this instance also receives, rebuilds the agenda.
    /// </summary>
    public async void DisconnectFromCalendarCommandExecute()
    {
        _settingsService.CalendarRefreshToken = string.Empty;

        await _cachingService.InvalidateAllStartingWith("cloudschedule");

        IsSignedIn = false;

        await LoadSchedule(_currentVisibleDates);
        Messenger.Send(new UpdateScheduleMessage());
    }

    private RelayCommand _refreshCalendarCommand;

    public RelayCommand RefreshCalendarCommand => _refreshCalendarCommand ??=
        new RelayCommand(RefreshCalendarCommandExecute, CanRefreshCalendarCommand);

    private bool CanRefreshCalendarCommand()
    {
        return IsSignedIn && !_isRefreshingCalendar;
    }

    private async void RefreshCalendarCommandExecute()
    {
        // The flag and the notification below disable refresh and calendar choice while this runs;
        // finally re-enables them even on failure.
        _isRefreshingCalendar = true;

        try
        {
            RefreshCalendarCommand.NotifyCanExecuteChanged();

            var calIds = _settingsService.GetCalendarIds();

            string key;

            if (calIds is not null && calIds.Length > 0)
            {
                foreach (var calId in calIds)
                {
                    // One cache key per calendar id: the prefix, the id, then the range start and
                    // end in the sortable "s" format (yyyy-MM-ddTHH:mm:ss), with the end at
                    // 23:59:59 of the last day. This needs a range already loaded, because First()
                    // throws on an empty list.
                    key = "cloudschedule" + calId + _currentVisibleDates.First().ToString("s") +
                          _currentVisibleDates.Last().Add(new TimeSpan(23, 59, 59)).ToString("s");
                    await _cachingService.Invalidate(key);
                }
            }
            else
            {
                // With no calendar ids, the key has the same shape without an id.
                key = "cloudschedule" + _currentVisibleDates.First().ToString("s") + _currentVisibleDates.Last().Add(new TimeSpan(23, 
                        59, 59)).ToString("s");
                await _cachingService.Invalidate(key);
            }

            // The reload fetches fresh cloud events for the range whose cache entries were just
            // invalidated.
            await LoadSchedule(_currentVisibleDates);
            Messenger.Send(new UpdateScheduleMessage());
        }
        finally
        {
            _isRefreshingCalendar = false;
            RefreshCalendarCommand.NotifyCanExecuteChanged();
            ChooseCalendarsCommand.NotifyCanExecuteChanged();
        }
    }

    private RelayCommand _confirmConnectionToCalendarCommand;

    public RelayCommand ConfirmConnectionToCalendarCommand => _confirmConnectionToCalendarCommand
        ??= new RelayCommand(ConfirmConnectionToCalendarCommandExecute);

    private async void ConfirmConnectionToCalendarCommandExecute()
    {
        // ConfirmConnectionToCalendar starts ChooseCalendarsCommandExecute without awaiting it, as
        // that method is async void, so this reload can start while the calendar chooser is still
        // open.
        await ConfirmConnectionToCalendar();

        await LoadSchedule(_currentVisibleDates);
    }

    private RelayCommand _chooseCalendarsCommand;

    public RelayCommand ChooseCalendarsCommand => _chooseCalendarsCommand ??= new RelayCommand(
        ChooseCalendarsCommandExecute, CanChooseCalendarsCommand);

    private bool CanChooseCalendarsCommand()
    {
        return IsSignedIn && !_isRefreshingCalendar;
    }

    /// <summary>
    /// Does nothing unless the user is signed in and the access token refresh succeeds.
    /// </summary>
    private async void ChooseCalendarsCommandExecute()
    {
        if (_isSignedIn)
        {
            if (await _oauthLoginService.RefreshAccessToken(SelectedProvider as IOAuthService,
                    OAuthLoginCause.Schedule))
            {
                var viewModel = _requestScopeFactory.CreateChooseCalendars(SelectedProvider.CloudProvider);

                // RefreshCalendarCommand is the primary action. The dialog ends on the button's
                // click, before the button runs its command, so the selection below is saved to
                // settings before the refresh reads it.
                var dialogResult = await _contentDialogService.ShowAsync(
                    viewModel,
                    Resources.ChooseCalendars,
                    "ChooseCalendarsTemplate",
                    Resources.Choose,
                    RefreshCalendarCommand,
                    Resources.Cancel);

                // Only the primary button saves the selection; cancelling leaves the saved
                // calendars as they were.
                if (dialogResult == DialogResult.Primary)
                {
                    _settingsService.Calendars = viewModel.SelectedCalendarsToSettings();
                }
            }
        }
    }

    public async Task ConfirmConnectionToCalendar()
    {
        // Without a network connection, a message box is shown and no login is attempted.
        if (!_networkService.IsNetworkAvailable())
        {
            await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription,
                Resources.NoInternetConnection);
            return;
        }

        try
        {
            await _oauthLoginService.Login(SelectedProvider as IOAuthService,
                OAuthLoginCause.Schedule);

            // Drops every cached cloud entry after login so the new account's events are fetched
            // fresh.
            await _cachingService.InvalidateAllStartingWith("cloudschedule");

            ChooseCalendarsCommandExecute();
        }
        catch (Exception)
        {
            // Any failure during login, cache clearing or opening the chooser marks the user
            // signed out; no message is shown.
            IsSignedIn = false;
        }
    }

    /// <summary>
    /// Completes a browser login: the redirect URI goes to the provider with the stored state and
    /// code verifier, and the response goes to the login service. On success, the user is marked
    /// signed in and the calendar refreshed, which needs a loaded date range.
    /// </summary>
    public async Task ContinueBrowserLogin(Uri uri)
    {
        var response = SelectedCloudService.ContinueLogin(uri,
            _settingsService.OAuthLoginState,
            _settingsService.OAuthLoginCodeVerifier
        );

        var oAuthLoginResult = await _oauthLoginService.ContinueOAuthLogin(
            SelectedCloudService as IOAuthService, response, OAuthLoginCause.Schedule);

        if (oAuthLoginResult)
        {
            IsSignedIn = true;

            RefreshCalendarCommandExecute();
        }
    }

    private string GetWeekHeader()
    {
        // Compares Monday-based week starts, giving this, last or next week; any other week falls
        // back to the month name and year of CurrentDate.
        if (CurrentDate.StartOfWeek(DayOfWeek.Monday).Equals(DateTime.Today.StartOfWeek(DayOfWeek.Monday)))
        {
            return Resources.CalendarThisWeek;
        }

        if (CurrentDate.StartOfWeek(DayOfWeek.Monday).Equals(DateTime.Today.AddDays(-7).StartOfWeek(DayOfWeek.Monday)))
        {
            return Resources.CalendarLastWeek;
        }

        if (CurrentDate.StartOfWeek(DayOfWeek.Monday).Equals(DateTime.Today.AddDays(7).StartOfWeek(DayOfWeek.Monday)))
        {
            return Resources.CalendarNextWeek;
        }

        return GetMonthHeader();
    }

    private string GetMonthHeader()
    {
        return string.Format("{0} {1}", DateTimeFormatInfo.CurrentInfo.MonthNames[CurrentDate.Month - 1],
            CurrentDate.Year);
    }

    public DayViewModel GetDay(DateTime date)
    {
        // Creates a new DayViewModel on each call; nothing is cached here.
        return _requestScopeFactory.CreateDay(date);
    }

    public async Task LoadAgendaDays()
    {
        await _mutex.WaitAsync();

        try
        {
            // HasAgenda is set true before loading, then set to whether any day group was found.
            _hasAgenda = true;
            OnPropertyChanged(nameof(HasAgenda));
            AgendaDays = await GetAgendaDays();

            _hasAgenda = AgendaDays.Count > 0;

            // GetAgendaDays resumes with ConfigureAwait(false), so this code may not be on the UI
            // thread; the final HasAgenda notification goes through the dispatcher.
            _dispatcherService.BeginInvoke(() => { OnPropertyChanged(nameof(HasAgenda)); });
            await CheckForCurrentLessonNavigation();
        }
        finally
        {
            _mutex.Release();
        }
    }

    /// <summary>
    /// Runs at most once per instance and only when the setting is on. It takes the first of
    /// today's appointments whose start-to-end span contains the current time and opens it on the
    /// dispatcher. If opening throws, the setting is switched off.
    /// </summary>
    private async Task CheckForCurrentLessonNavigation()
    {
        if (!_lessonNavigationOnStartupFinished && _settingsService.NavigateToCurrentLesson)
        {
            _lessonNavigationOnStartupFinished = true;

            var todayAgendaDay = AgendaDays?.Where(agendaDay => agendaDay.Day.Date == DateTime.Today)
                .FirstOrDefault();

            if (todayAgendaDay != null)
            {
                var todayAppointments = await todayAgendaDay.Day.GetAppointments();

                var currentLesson = todayAppointments.Where(appointment =>
                        appointment.Appointment.FirstDayWithTime <= DateTime.Now &
                        appointment.Appointment.LastDayWithTime >= DateTime.Now)
                    .FirstOrDefault();

                if (currentLesson != null && currentLesson.Appointment.id != _lastNavigatedAppointment)
                {
                    _lastNavigatedAppointment = currentLesson.Appointment.id;

                    _dispatcherService.BeginInvoke(() =>
                    {
                        try
                        {
                            currentLesson?.ShowAppointmentCommand.Execute(null);
                        }
                        catch (Exception)
                        {
                            _settingsService.NavigateToCurrentLesson = false;
                        }
                    });
                }
            }
        }
    }

    /// <summary>
    /// Walks 30 consecutive days starting today. Each appointment is tagged with its day, and its
    /// grade text is cleared when HasGrades is true. Results are grouped by the Day instance, so
    /// days without appointments get no group, and GroupBy keeps first-appearance order, which
    /// keeps the groups in date order.
    /// </summary>
    private async Task<ObservableCollection<AppointmentsDayGroup>> GetAgendaDays()
    {
        _agendaLoadingDate = DateTime.Today.Date;

        var currentDate = _agendaLoadingDate.Value;

        var appointments = new List<AppointmentViewModel>();
        for (int i = 0; i < 30; i++)
        {
            var day = GetDay(currentDate);
            if (day != null)
            {
                // ConfigureAwait(false) lets the remaining iterations and the return run off the
                // calling thread.
                var appointments_ = await day.GetAppointments().ConfigureAwait(false);
                foreach (var appointment_ in appointments_)
                {
                    appointment_.Day = day;
                    if (appointment_.HasGrades)
                    {
                        appointment_.GradeText = string.Empty;
                    }
                }

                appointments.AddRange(appointments_);
            }

            currentDate = currentDate.AddDays(1);
        }

        return [
            .. appointments.GroupBy(appointment => appointment.Day)
                .Select(dayGroup => new AppointmentsDayGroup(dayGroup, dayGroup.Key))
        ];
    }

    private void UpdateSchedule()
    {
        // LoadAgendaDays is started without being awaited, so the two notifications below fire
        // before the agenda has finished loading.
        LoadAgendaDays();

        OnPropertyChanged(nameof(CurrentDate));
        OnPropertyChanged(nameof(StartDate));
    }

    private void UpdateScheduleMessageReceived(UpdateScheduleMessage msg)
    {
        UpdateSchedule();
    }

    private void CloseScheduleEditView()
    {
        UpdateSchedule();
    }

    private void CloseDialogMessageReceived(CloseDialogMessage msg)
    {
        // Only closing the add-appointment or add-lesson dialog refreshes the schedule; every
        // other dialog close is ignored.
        if (msg.Sender is AddAppointmentViewModel || msg.Sender is AddLessonViewModel)
        {
            CloseScheduleEditView();
        }
    }

    private void OnCourseDeleted(Course course)
    {
        // A course count change can enable or disable AddLessonCommand, which needs at least one
        // course.
        AddLessonCommand.NotifyCanExecuteChanged();
    }

    private void OnCourseAddedMessageReceived(CourseAddedMessage msg)
    {
        AddLessonCommand.NotifyCanExecuteChanged();
    }

    private void OnDemoDataRemovedMessage(DemoDataRemovedMessage msg)
    {
        UpdateSchedule();
    }

    /// <summary>
    /// Offered once, and only when the language setting is "de". A yes answer opens the schedule
    /// options, and the check is marked as done whatever the answer.
    /// </summary>
    public async Task CheckForHolidays()
    {
        if (!_settingsService.CheckForHolidaysPerformed && _settingsService.Language == "de")
        {
            if (await _messageBoxService.ShowAsync(Resources.HolidaysConfirmation, Resources.Holidays,
                    MessagingButtons.YesNo) == MessagingResult.Yes)
            {
                ShowCalendarOptionsCommand.Execute(null);
            }

            _settingsService.CheckForHolidaysPerformed = true;
        }
    }

    private void ResetAppointmentMessage(ResetAppointmentMessage msg)
    {
        // Resets every agenda entry whose appointment id equals the message's id, in every day
        // group.
        if (AgendaDays != null)
        {
            foreach (var agendaDay in AgendaDays)
            {
                foreach (var viewModel in agendaDay)
                {
                    if (viewModel.Appointment.id == msg.Appointment.id)
                    {
                        viewModel.Reset(msg.Appointment, msg.ResetGrades);
                    }
                }
            }
        }
    }

    private DateTime GetInitialDateForDialog()
    {
        return Commands.GetInitialDateForDialog(_navigationService, CalendarMode, CurrentDate);
    }

    private void UpdateSignInStatusMessageReceived(UpdateSignInStatusMessage msg)
    {
        // Only sign-in changes caused by the schedule are handled; the other causes belong to
        // other screens.
        if (msg.Cause != OAuthLoginCause.Schedule)
        {
            return;
        }

        {
            // Recomputed from the stored refresh token, like the constructor does.
            this._isSignedIn = IsSignedIn = !string.IsNullOrEmpty(_settingsService.CalendarRefreshToken);

            // The notifications and command re-queries are repeated on the dispatcher so bindings
            // and button states update on the UI thread.
            _dispatcherService.BeginInvoke(() =>
            {
                OnPropertyChanged(nameof(IsSignedIn));
                ConnectToCalendarCommand.NotifyCanExecuteChanged();
                DisconnectFromCalendarCommand.NotifyCanExecuteChanged();
                RefreshCalendarCommand.NotifyCanExecuteChanged();
                ChooseCalendarsCommand.NotifyCanExecuteChanged();
            });
        }
    }

    /// <summary>
    /// Lateral navigation away from this page is always allowed.
    /// </summary>
    public bool CanNavigateLateral()
    {
        return true;
    }

    /// <summary>
    /// Creates a new view model for each aggregate on every call; VisibleAppointments must already
    /// be filled by LoadSchedule.
    /// </summary>
    public ObservableCollection<AppointmentViewModel> GetVisibleAppointments()
    {
        return new ObservableCollection<AppointmentViewModel>(
            VisibleAppointments.Select(x => _requestScopeFactory.CreateAppointment(x.Course, x.Appointment,
                x.AppointmentRule, x.IsCloudAppointment)));
    }

    /// <summary>
    /// Persists the chosen mode and broadcasts it, like the CalendarMode setter, but without
    /// raising IsInMonthMode or IsInDayMode.
    /// </summary>
    partial void OnSelectedCalendarModeChanged(CalendarModeViewModel value)
    {
        _settingsService.CalendarMode = (int)value?.Mode;
        Messenger.Send(new ChangeCalendarModeMessage(value.Mode));
    }
}
