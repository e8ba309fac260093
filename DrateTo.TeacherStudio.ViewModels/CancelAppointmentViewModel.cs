/*
 * Cancels an appointment with the entered reason through the command service. When a course was
 * given, it can also postpone the lesson plans, and it then broadcasts UpdateScheduleMessage. Init
 * must run before CancelCommand. Whether the course is null decides both the message text and
 * whether lesson plans can move.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Cancels one lesson or appointment with a reason. A canceled lesson can hand its lesson plan on
/// to the course's following lessons.
/// </summary>
public partial class CancelAppointmentViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    private Appointment _appointment;
    /// <summary>
    /// Null means a plain appointment, not a lesson.
    /// </summary>
    private Course? _course;

    public CancelAppointmentViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public void Init(Appointment appointment, Course? course)
    {
        _appointment = appointment;
        _course = course;
    }

    /// <summary>
    /// For a lesson, the appointment's display date is formatted into the lesson description.
    /// </summary>
    public string Message => _course == null
        ? Resources.CancelAppointmentDescription
        : string.Format(Resources.CancelLessonDescription, _appointment.GetDisplayDateString());

    public bool CanMoveLessons => _course != null;

    [ObservableProperty] private string _cancelReason = string.Empty;
    [ObservableProperty] private bool _moveLessons;

    private AsyncRelayCommand? _cancelCommand;

    public AsyncRelayCommand CancelCommand => _cancelCommand ??= new AsyncRelayCommand(CancelAsync);

    private async Task CancelAsync()
    {
        // This call is awaited first. If it throws, postponing and the schedule message are both
        // skipped.
        await _commandService.CancelAppointment(_appointment.id, CancelReason);

        // CanMoveLessons guards the _course! below, since MoveLessons may be true even when there
        // is no course.
        if (CanMoveLessons && MoveLessons)
        {
            await _commandService.PostponeLessonPlans(_course!.id, _appointment.id);
        }

        // Sent last, so the reload sees both changes.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
