/*
 * Collects one lesson or a lesson series for a course. Init loads the courses, picks the course,
 * and starts on the chosen date with a weekly series. While UseEndTime is false, the two change
 * handlers keep EndsAtTime equal to the start plus the selected duration; SetTimeCommand ends that
 * coupling, so the end is then edited on its own. SaveCommand is enabled only while a course is
 * selected. SaveAsync passes the values to AddLessons, closes the dialog and announces the
 * course's changed appointments.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Adds one lesson or a series of lessons to a course. The end of a lesson follows from its
/// duration unless an end time is set. Shown with the "AddLessonTemplate"; SaveCommand is the
/// primary command.
/// </summary>
public partial class AddLessonViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;

    public AddLessonViewModel(ICommandService commandService, IRequestScopeFactory requestScopeFactory)
    {
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
    }

    /// <summary>
    /// With a course the course is fixed; without one the first visible course is preselected.
    /// </summary>
    public void Init(Course course, DateTime date)
    {
        Courses = _requestScopeFactory.CreateCourses(false, false);
        IsCourseFixed = course != null;
        // If the given course is missing from Courses, SelectedCourse stays null and SaveCommand
        // stays disabled.
        SelectedCourse = course == null
            ? Courses.FirstOrDefault()
            : Courses.FirstOrDefault(courseViewModel => courseViewModel.Course.id == course.id);

        EventDate = date.Date;
        // A series runs for half a year unless the user picks another last day.
        RepetitionEndDate = date.Date.AddMonths(6);
        SelectedFrequency = AppointmentRuleRepetitionEnum.EveryWeek;

        var now = DateTime.Now.TimeOfDay;
        // The order matters here. Setting StartsAtTime first uses the old duration (zero on a
        // first Init). Setting SelectedDuration afterwards computes the end from the new start: at
        // 09:20 this gives 09:00–09:45. If the duration is already 45 minutes, its handler does
        // not run, but the start handler has already added it.
        StartsAtTime = new TimeSpan(now.Hours, 0, 0);
        SelectedDuration = Durations[1];
    }

    public ObservableCollection<CourseViewModel> Courses { get; private set; }

    public bool IsCourseFixed { get; private set; }

    /// <summary>
    /// NotifyCanExecuteChangedFor makes SaveCommand ask CanSave again each time the selection
    /// changes.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
    private CourseViewModel? _selectedCourse;

    [ObservableProperty] private DateTime _eventDate;

    public string TimeLabel => Resources.EventFrom;

    [ObservableProperty] private TimeSpan _startsAtTime;
    [ObservableProperty] private TimeSpan _endsAtTime;

    [ObservableProperty] private bool _useEndTime;

    public List<TimeSpan> Durations { get; } =
    [
        TimeSpan.FromMinutes(30),
        TimeSpan.FromMinutes(45),
        TimeSpan.FromMinutes(60),
        TimeSpan.FromMinutes(90),
        TimeSpan.FromMinutes(120)
    ];

    [ObservableProperty] private TimeSpan _selectedDuration;

    [ObservableProperty] private bool _isDouble;

    public List<AppointmentRuleRepetitionEnum> Repetitions { get; } =
    [
        AppointmentRuleRepetitionEnum.Once,
        AppointmentRuleRepetitionEnum.EveryWeek,
        AppointmentRuleRepetitionEnum.EveryTwoWeeks,
        AppointmentRuleRepetitionEnum.EveryDay,
        AppointmentRuleRepetitionEnum.EveryWorkDay,
        AppointmentRuleRepetitionEnum.EveryMonth
    ];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasRepetition))]
    private AppointmentRuleRepetitionEnum _selectedFrequency;

    public bool HasRepetition => SelectedFrequency.IsRepeating();

    [ObservableProperty] private DateTime _repetitionEndDate;

    [ObservableProperty] private string _room = string.Empty;

    /// <summary>
    /// With a 90-minute duration, a start of 10:00 sets the end to 11:30. After SetTimeCommand,
    /// changing the start no longer moves the end.
    /// </summary>
    partial void OnStartsAtTimeChanged(TimeSpan value)
    {
        if (!UseEndTime)
        {
            EndsAtTime = value.Add(SelectedDuration);
        }
    }

    /// <summary>
    /// Same coupling from the other side: picking 120 minutes with a 08:00 start gives 10:00.
    /// </summary>
    partial void OnSelectedDurationChanged(TimeSpan value)
    {
        if (!UseEndTime)
        {
            EndsAtTime = StartsAtTime.Add(value);
        }
    }

    private RelayCommand? _setTimeCommand;

    /// <summary>
    /// Switches from a duration to an explicit end time.
    /// </summary>
    public RelayCommand SetTimeCommand => _setTimeCommand ??= new RelayCommand(() => UseEndTime = true);

    private AsyncRelayCommand? _saveCommand;

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync, CanSave);

    private bool CanSave()
    {
        return SelectedCourse != null;
    }

    private async Task SaveAsync()
    {
        // Once gives a single day; any repeating frequency runs from EventDate to
        // RepetitionEndDate. Unlike free appointments, lessons have no all-day form, so both times
        // are always sent.
        var lastDay = HasRepetition ? RepetitionEndDate.Date : EventDate.Date;

        // The ! relies on CanSave having required a selected course before the command could run.
        await _commandService.AddLessons(SelectedCourse!.Course.id, Room, EventDate.Date, lastDay, StartsAtTime,
            EndsAtTime, SelectedFrequency, IsDouble);

        Messenger.Send(new CloseDialogMessage(this));
        // Sent after the dialog is closed; it carries the saved course, so listeners can reload
        // that course's appointments.
        Messenger.Send(new CourseAppointmentsChangedMessage(SelectedCourse.Course));
    }
}
