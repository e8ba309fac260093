/*
 * Collects a free appointment in a dialog and saves it with one AddAppointments call. Init seeds
 * every date with the chosen day, sets a whole-hour start with a one-hour end, and picks a single
 * occurrence. SaveAsync folds HasTime, HasMultipleDays and the frequency into the arguments of
 * AddAppointments, then closes the dialog through a CloseDialogMessage. HasMultipleDays outranks
 * any repetition: the frequency becomes Once and the last day is EndDate.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Adds an appointment that belongs to no course: all-day unless a time is set, on one day, over
/// several days, or repeating until RepetitionEndDate. A blocking appointment cancels the lessons
/// it covers. Shown with the "AddAppointmentTemplate"; SaveCommand is the primary command.
/// </summary>
public partial class AddAppointmentViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    public AddAppointmentViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public void Init(DateTime date)
    {
        StartDate = date.Date;
        EndDate = date.Date;
        RepetitionEndDate = date.Date;
        SelectedFrequency = AppointmentRuleRepetitionEnum.Once;

        // The start is the current hour rounded down: opening the dialog at 14:37 gives
        // 14:00–15:00.
        var startTime = DateTime.Now.TimeOfDay;
        StartsAtTime = new TimeSpan(startTime.Hours, 0, 0);
        EndsAtTime = StartsAtTime.Add(TimeSpan.FromHours(1));
    }

    public List<AppointmentRuleRepetitionEnum> Repetitions { get; } =
    [
        AppointmentRuleRepetitionEnum.Once,
        AppointmentRuleRepetitionEnum.EveryDay,
        AppointmentRuleRepetitionEnum.EveryWorkDay,
        AppointmentRuleRepetitionEnum.EveryWeek,
        AppointmentRuleRepetitionEnum.EveryTwoWeeks,
        AppointmentRuleRepetitionEnum.EveryMonth,
        AppointmentRuleRepetitionEnum.EveryYear
    ];

    [ObservableProperty] private string _title = string.Empty;
    [ObservableProperty] private string _description = string.Empty;
    [ObservableProperty] private string _location = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsBlockingLessonsHint))]
    private bool _isBlockingLessons;

    /// <summary>
    /// This text is empty while the switch is off, so no hint appears then.
    /// </summary>
    public string IsBlockingLessonsHint => IsBlockingLessons ? Resources.CancelDaysDescription : string.Empty;

    [ObservableProperty] private DateTime _startDate;
    [ObservableProperty] private DateTime _endDate;
    [ObservableProperty] private TimeSpan _startsAtTime;
    [ObservableProperty] private TimeSpan _endsAtTime;

    [ObservableProperty] private bool _hasTime;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasRepetition))]
    private bool _hasMultipleDays;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasRepetition))]
    private AppointmentRuleRepetitionEnum _selectedFrequency;

    [ObservableProperty] private DateTime _repetitionEndDate;

    /// <summary>
    /// Stays false for a multi-day appointment even when a repeating frequency is still selected;
    /// the NotifyPropertyChangedFor attributes on both inputs make the view read it again.
    /// </summary>
    public bool HasRepetition => !HasMultipleDays && SelectedFrequency.IsRepeating();

    public string DateToLabel => Resources.EventUntil;
    public string TimeToLabel => Resources.EventUntil;

    /// <summary>
    /// Only pulls the later dates forward: if EndDate is 8 May and StartDate is moved to 10 May,
    /// EndDate becomes 10 May. Moving StartDate earlier leaves both dates as they are.
    /// </summary>
    partial void OnStartDateChanged(DateTime value)
    {
        if (EndDate < value)
        {
            EndDate = value;
        }

        if (RepetitionEndDate < value)
        {
            RepetitionEndDate = value;
        }
    }

    private RelayCommand? _setTimeCommand;

    /// <summary>
    /// Gives the appointment a start and end time; it is then no longer all-day.
    /// </summary>
    public RelayCommand SetTimeCommand => _setTimeCommand ??= new RelayCommand(() => HasTime = true);

    private RelayCommand? _setHasMultipleDaysCommand;

    /// <summary>
    /// Lets the all-day appointment last until EndDate; a multi-day appointment does not repeat.
    /// </summary>
    public RelayCommand SetHasMultipleDaysCommand =>
        _setHasMultipleDaysCommand ??= new RelayCommand(() => HasMultipleDays = true);

    private AsyncRelayCommand? _saveCommand;

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync);

    private async Task SaveAsync()
    {
        // Applies the same rule as HasRepetition, so a frequency chosen before switching to
        // several days is not saved.
        var frequency = HasMultipleDays ? AppointmentRuleRepetitionEnum.Once : SelectedFrequency;

        // Picks the last day: several days gives EndDate; a weekly series from 1 May with
        // RepetitionEndDate 29 May gives 29 May; Once gives StartDate.
        DateTime lastDay;
        if (HasMultipleDays)
        {
            lastDay = EndDate.Date;
        }
        else if (frequency.IsRepeating())
        {
            lastDay = RepetitionEndDate.Date;
        }
        else
        {
            lastDay = StartDate.Date;
        }

        // Without HasTime both times are sent as zero and the last argument marks the appointment
        // all-day, so the times still in the fields are dropped.
        await _commandService.AddAppointments(Title, Description, Location, StartDate.Date, lastDay,
            HasTime ? StartsAtTime : TimeSpan.Zero, HasTime ? EndsAtTime : TimeSpan.Zero, frequency,
            IsBlockingLessons, !HasTime);

        // Closes only after the save has finished; this instance is passed so the matching dialog
        // is the one closed.
        Messenger.Send(new CloseDialogMessage(this));
    }
}
