/*
 * Wraps one stored or cloud appointment for display, together with its optional course and series
 * rule. Init stores the course, the rule and the cloud flag, then calls Reset. Reset replaces the
 * Appointment and reports every property as changed, so titles, times, colours and menus are all
 * recomputed from the new state. The MenuItems getter builds fresh entries on each read, getting
 * the change and delete view models from the request scope factory. Cloud appointments get no
 * menu, no grade check and no navigation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A lesson (an appointment of a course) or another appointment in the schedule, the agenda and
/// the course lists. Events of a connected cloud calendar are shown read-only.
/// </summary>
public partial class AppointmentViewModel : ObservableRecipient
{
    /// <summary>
    /// Used when the appointment has no course, or its course has no colour.
    /// </summary>
    private const string DefaultColor = "#FF5C5B58";

    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly INavigationService _navigationService;
    private readonly IContentDialogService _contentDialogService;
    /// <summary>
    /// The schedule that owns the command for extending a series, used from the menu.
    /// </summary>
    private readonly ScheduleViewModel _schedule;

    /// <summary>
    /// Null until the rule is read. A null result from GetAppointmentRule is not cached, so an
    /// appointment without a rule is looked up again on each access.
    /// </summary>
    private AppointmentRule? _appointmentRule;

    public AppointmentViewModel(IDataService dataService, ICommandService commandService,
        IRequestScopeFactory requestScopeFactory, INavigationService navigationService,
        IContentDialogService contentDialogService, ScheduleViewModel schedule)
    {
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _navigationService = navigationService;
        _contentDialogService = contentDialogService;
        _schedule = schedule;
    }

    public void Init(Course? course, Appointment appointment, AppointmentRule? appointmentRule, bool isCloudAppointment)
    {
        // Course and the cloud flag must be set before Reset, because Reset's grade check reads
        // both.
        Course = course;
        _appointmentRule = appointmentRule;
        IsCloudAppointment = isCloudAppointment;
        Reset(appointment, true);
    }

    /// <summary>
    /// Takes the given state of the appointment and tells the views; the grade state is read again
    /// only when resetGrades is set.
    /// </summary>
    public void Reset(Appointment appointment, bool resetGrades)
    {
        Appointment = appointment;

        if (resetGrades)
        {
            var gradeText = string.Empty;
            // Short-circuits: for cloud appointments and appointments without a course, HasGrades
            // is never asked and GradeText stays empty.
            HasGrades = !IsCloudAppointment && Course != null && _dataService.HasGrades(appointment, out gradeText);
            GradeText = gradeText;
        }

        // An empty property name reports every property as changed, which covers all the derived
        // values below.
        OnPropertyChanged(string.Empty);
    }

    public Appointment Appointment { get; private set; }

    public Course? Course { get; private set; }

    public bool IsCloudAppointment { get; private set; }

    public bool IsLesson => Course != null;

    /// <summary>
    /// The series of the appointment, read on first use for appointments stored here.
    /// </summary>
    public AppointmentRule? AppointmentRule =>
        _appointmentRule ??= IsCloudAppointment ? null : _dataService.GetAppointmentRule(Appointment);

    public DayViewModel Day { get; set; }

    [ObservableProperty] private bool _hasGrades;
    [ObservableProperty] private string _gradeText = string.Empty;

    /// <summary>
    /// Set by the schedule when the appointment is drawn large enough for subtitle and time.
    /// </summary>
    [ObservableProperty] private bool _isSmall;

    /// <summary>
    /// IsLesson guarantees that Course is not null, which the ! relies on.
    /// </summary>
    public string? Title => IsLesson ? Course!.title : Appointment.descriptionShort;

    /// <summary>
    /// The topic of a lesson, or the notes of another appointment.
    /// </summary>
    public string? Subtitle => IsLesson ? Appointment.descriptionShort : Appointment.descriptionLong;

    public string? Description => Subtitle;

    public string? DescriptionShort => Appointment.descriptionShort;
    public string? DescriptionLong => Appointment.descriptionLong;

    public string? Location => Appointment.room;

    public DateTime FirstDay => Appointment.firstDay;

    /// <summary>
    /// Cut to whole minutes: 08:00 to 09:30 gives 90. An end before the start gives a negative
    /// value.
    /// </summary>
    public int DurationInMinutes => (int)(Appointment.endTime - Appointment.startTime).TotalMinutes;

    /// <summary>
    /// Compared with true, so a null value counts as not double.
    /// </summary>
    public bool IsDouble => Appointment.isDouble == true;

    public bool IsCanceled => Appointment.isCancelled;

    public string? CancelReason => Appointment.cancellation;

    public bool ShowTime => !Appointment.isAllDay;

    public string StartTimeText => Appointment.isAllDay ? string.Empty : Appointment.startTime.ToString(@"hh\:mm");

    public string EndTimeText => Appointment.isAllDay ? string.Empty : Appointment.endTime.ToString(@"hh\:mm");

    /// <summary>
    /// Empty for all-day appointments, rather than a lone " - ".
    /// </summary>
    public string TimeText => Appointment.isAllDay ? string.Empty : $"{StartTimeText} - {EndTimeText}";

    /// <summary>
    /// Lessons use their course colour when one is set; everything else uses DefaultColor.
    /// </summary>
    public string Color => IsLesson && !string.IsNullOrEmpty(Course!.courseColor) ? Course.courseColor : DefaultColor;

    public string ForegroundColor => Color;

    /// <summary>
    /// The colour mixed with 85 % white, as the pale fill behind the text.
    /// </summary>
    public string BackgroundColor
    {
        get
        {
            // Accepts "#RRGGBB" or "#AARRGGBB"; with eight digits, the alpha pair is dropped.
            var hex = Color.TrimStart('#');
            if (hex.Length == 8)
            {
                hex = hex.Substring(2);
            }

            // Any other length, or a string that is not hex, gives opaque white.
            if (hex.Length != 6 || !int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var rgb))
            {
                return "#FFFFFFFF";
            }

            // Moves each channel 85 % of the way to 255 using integer division. For DefaultColor,
            // red 0x5C (92) becomes 92 + 163*85/100 = 230 (E6), green 91 also becomes 230, and
            // blue 88 becomes 229, so the result is #FFE6E6E5.
            int Pale(int channel) => channel + (255 - channel) * 85 / 100;

            return $"#FF{Pale((rgb >> 16) & 0xFF):X2}{Pale((rgb >> 8) & 0xFF):X2}{Pale(rgb & 0xFF):X2}";
        }
    }

    public bool ShowMenu => !IsCloudAppointment;

    private RelayCommand? _showAppointmentCommand;

    /// <summary>
    /// Opens the lesson in its course; other appointments have no page of their own.
    /// </summary>
    public RelayCommand ShowAppointmentCommand => _showAppointmentCommand ??=
        new RelayCommand(ShowAppointment, () => IsLesson && !IsCloudAppointment);

    private void ShowAppointment()
    {
        // Repeats the CanExecute condition, so a direct Execute call also does nothing for other
        // appointments.
        if (!IsLesson || IsCloudAppointment)
        {
            return;
        }

        // The parameter joins the course id and the appointment id with three underscores, e.g.
        // "12___345".
        _navigationService.Navigate("Views.CourseDetailView", $"{Course!.id}___{Appointment.id}");
    }

    private AsyncRelayCommand? _showCreateOrEditCertificateViewCommand;

    /// <summary>
    /// Grades the lesson: opens the add-grade dialog for its course and date.
    /// </summary>
    public AsyncRelayCommand ShowCreateOrEditCertificateViewCommand => _showCreateOrEditCertificateViewCommand ??=
        new AsyncRelayCommand(ShowCreateOrEditCertificateView, () => IsLesson && !IsCloudAppointment);

    private async Task ShowCreateOrEditCertificateView()
    {
        // Makes no check of its own; the Course! relies on the command's CanExecute having allowed
        // lessons only.
        var viewModel = _requestScopeFactory.CreateAddGradeDialog(Course!, Appointment);
        await _contentDialogService.ShowAsync(viewModel, Resources.GradeNow, "AddGradeDialogTemplate",
            primaryButtonText: Resources.GradeNow, primaryButtonCommand: viewModel.SaveCommand,
            secondaryButtonText: Resources.Cancel, secondaryButtonCommand: viewModel.CancelSaveCommand);
    }

    /// <summary>
    /// Changes of this date; for a series also of the whole series and of the series from this
    /// date on.
    /// </summary>
    public List<MenuItemViewModel> MenuItems
    {
        // Each read builds new entries and new child view models, so captions and toggles reflect
        // the appointment at the time the menu opens.
        get
        {
            var items = new List<MenuItemViewModel>();
            if (IsCloudAppointment)
            {
                return items;
            }

            if (IsLesson)
            {
                items.Add(new MenuItemViewModel(Resources.ShowAppointment, ShowAppointmentCommand));
            }

            items.Add(new MenuItemHeaderViewModel(IsLesson ? Resources.EditLesson : Resources.EditAppointment));
            items.Add(new MenuItemViewModel(Resources.Title, new AsyncRelayCommand(EditTitleNotesAsync)));
            items.Add(new MenuItemViewModel(Resources.EventDate,
                _requestScopeFactory.CreateChangeAppointmentDay(Appointment).ChangeCommand));
            items.Add(new MenuItemViewModel(Resources.EventHasTime,
                _requestScopeFactory.CreateChangeAppointmentTime(Appointment).ChangeCommand));
            items.Add(new MenuItemViewModel(Resources.Location,
                _requestScopeFactory.CreateChangeAppointmentLocation(Appointment).ChangeCommand));
            // Each toggle reads the current flag from the data service and sends its negation.
            // Lessons switch double length; other appointments switch lesson blocking.
            items.Add(IsLesson
                ? new MenuItemViewModel(Resources.IsDoubleLesson, new AsyncRelayCommand(() =>
                    ChangedAsync(_commandService.ChangeAppointmentIsDouble(Appointment.id, !_dataService.IsDoubleLesson(Appointment)))))
                : new MenuItemViewModel(Resources.IsBlockingLessons, new AsyncRelayCommand(() =>
                    ChangedAsync(_commandService.ChangeAppointmentIsBlockingLessons(Appointment.id, !_dataService.IsBlockingLessons(Appointment))))));
            items.Add(new MenuItemViewModel(Resources.Reschedule, new AsyncRelayCommand(RescheduleAsync)));
            // The caption and action are chosen once, when the menu is built: canceled dates offer
            // accepting, all others offer canceling.
            items.Add(IsCanceled
                ? new MenuItemViewModel(IsLesson ? Resources.AcceptCourseAppointment : Resources.AcceptAppointment,
                    new AsyncRelayCommand(AcceptAsync))
                : new MenuItemViewModel(IsLesson ? Resources.CancelCourseAppointment : Resources.CancelAppointment,
                    new AsyncRelayCommand(CancelAsync)));
            items.Add(new MenuItemViewModel(IsLesson ? Resources.DeleteLesson : Resources.DeleteAppointment,
                _requestScopeFactory.CreateDeleteAppointment(Appointment).DeleteCommand));

            // Read once into a local variable, so every lambda below acts on the same rule object.
            var appointmentRule = AppointmentRule;
            // The stored frequency is cast to the enum; a rule that occurs only once gets no
            // series entries.
            if (appointmentRule != null && ((AppointmentRuleRepetitionEnum)appointmentRule.frequency).IsRepeating())
            {
                items.Add(new MenuItemSeparatorViewModel());
                items.Add(new MenuItemHeaderViewModel(Resources.EditAppointmentRule));
                items.Add(new MenuItemViewModel(Resources.Title,
                    new AsyncRelayCommand(() => EditRuleTitleNotesAsync(appointmentRule, null))));
                items.Add(new MenuItemViewModel(Resources.ChooseWeekday,
                    _requestScopeFactory.CreateChangeAppointmentRuleDay(appointmentRule).ChangeCommand));
                items.Add(new MenuItemViewModel(Resources.EventHasTime,
                    _requestScopeFactory.CreateChangeAppointmentRuleTime(appointmentRule).ChangeCommand));
                items.Add(new MenuItemViewModel(Resources.Location,
                    _requestScopeFactory.CreateChangeAppointmentRuleLocation(appointmentRule).ChangeCommand));
                // Unlike the date-level toggles, these read the current flag from the rule object
                // itself.
                items.Add(IsLesson
                    ? new MenuItemViewModel(Resources.IsDoubleLesson, new AsyncRelayCommand(() =>
                        ChangedAsync(_commandService.ChangeAppointmentRuleIsDouble(appointmentRule.id, !appointmentRule.isDouble))))
                    : new MenuItemViewModel(Resources.IsBlockingLessons, new AsyncRelayCommand(() =>
                        ChangedAsync(_commandService.ChangeAppointmentRuleIsBlockingLessons(appointmentRule.id, !appointmentRule.cancelsLessons)))));
                items.Add(new MenuItemViewModel(IsLesson ? Resources.DeleteLessonRule : Resources.DeleteAppointmentRule,
                    _requestScopeFactory.CreateDeleteAppointmentRule(appointmentRule).DeleteCommand));
                // The schedule continues the series after this date in the add dialog.
                items.Add(new MenuItemViewModel(Resources.ExtendAppointmentRule,
                    new RelayCommand(() => _schedule.ExtendAppointmentRuleCommand.Execute(this))));

                // The date of this occurrence. Every entry in this last section passes it, so
                // changes apply from here on; the header shows it in the culture's short date
                // pattern.
                var firstDay = Appointment.firstDay;
                items.Add(new MenuItemSeparatorViewModel());
                items.Add(new MenuItemHeaderViewModel($"{Resources.EditAppointmentRule} ({firstDay:d} -)"));
                items.Add(new MenuItemViewModel(Resources.Title,
                    new AsyncRelayCommand(() => EditRuleTitleNotesAsync(appointmentRule, firstDay))));
                items.Add(new MenuItemViewModel(Resources.ChooseWeekday,
                    _requestScopeFactory.CreateChangeAppointmentsDay(appointmentRule, firstDay).ChangeCommand));
                items.Add(new MenuItemViewModel(Resources.EventHasTime,
                    _requestScopeFactory.CreateChangeAppointmentsTime(appointmentRule, firstDay).ChangeCommand));
                items.Add(new MenuItemViewModel(Resources.Location,
                    _requestScopeFactory.CreateChangeAppointmentsLocation(appointmentRule, firstDay).ChangeCommand));
                items.Add(new MenuItemViewModel(IsLesson ? Resources.DeleteLessonRule : Resources.DeleteAppointmentRule,
                    _requestScopeFactory.CreateDeleteAppointments(appointmentRule, firstDay).DeleteCommand));
            }

            return items;
        }
    }

    private async Task EditTitleNotesAsync()
    {
        var viewModel = _requestScopeFactory.CreateEditAppointmentTitleNotes(Appointment);
        // No secondary command is passed, so Cancel just closes the dialog.
        await _contentDialogService.ShowAsync(viewModel, IsLesson ? Resources.EditLesson : Resources.EditAppointment,
            "EditAppointmentTitleNotesTemplate", Resources.Save, viewModel.SaveCommand, Resources.Cancel);
    }

    /// <summary>
    /// Without firstDay the whole series changes, else the series from firstDay on.
    /// </summary>
    private async Task EditRuleTitleNotesAsync(AppointmentRule appointmentRule, DateTime? firstDay)
    {
        if (firstDay == null)
        {
            var viewModel = _requestScopeFactory.CreateEditAppointmentRuleTitleNotes(appointmentRule);
            await _contentDialogService.ShowAsync(viewModel, Resources.EditAppointmentRule,
                "EditAppointmentRuleTitleNotesTemplate", Resources.Save, viewModel.SaveCommand, Resources.Cancel);
        }
        else
        {
            var viewModel = _requestScopeFactory.CreateEditAppointmentsTitleNotes(appointmentRule, firstDay.Value);
            await _contentDialogService.ShowAsync(viewModel, Resources.EditAppointmentRule,
                "EditAppointmentsTitleNotesTemplate", Resources.Save, viewModel.SaveCommand, Resources.Cancel);
        }
    }

    private async Task RescheduleAsync()
    {
        var viewModel = _requestScopeFactory.CreateRescheduleAppointment(Appointment);
        await _contentDialogService.ShowAsync(viewModel,
            IsLesson ? Resources.RescheduleLesson : Resources.RescheduleAppointment,
            "RescheduleAppointmentTemplate", Resources.Reschedule, viewModel.SaveCommand, Resources.Cancel);
    }

    private async Task CancelAsync()
    {
        // Built directly rather than through the factory, and Init must run before the dialog is
        // shown.
        var viewModel = new CancelAppointmentViewModel(_commandService);
        viewModel.Init(Appointment, Course);
        await _contentDialogService.ShowAsync(viewModel,
            IsLesson ? Resources.CancelCourseAppointment : Resources.CancelAppointment,
            "CancelAppointmentTemplate", Resources.CancelAppointment, viewModel.CancelCommand, Resources.Cancel);
    }

    /// <summary>
    /// Waits for a change without a dialog (double lesson, blocking lessons) and reloads the schedule.
    /// </summary>
    private async Task ChangedAsync(Task change)
    {
        // If the change throws, the exception propagates and no reload message is sent.
        await change;
        Messenger.Send(new UpdateScheduleMessage());
    }

    private async Task AcceptAsync()
    {
        // Accepting again needs no dialog, so the change runs at once and the schedule reloads.
        await _commandService.AcceptAppointment(Appointment.id);
        Messenger.Send(new UpdateScheduleMessage());
    }
}
