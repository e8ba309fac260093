/*
 * Init copies the appointment's date, times, room and double flag into bindable properties for
 * editing; SaveAsync sends the edited values, with the appointment's rule and id, to the command
 * service and then asks the schedule views to reload. Init must run before saving, since SaveAsync
 * reads the stored appointment.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Moves one lesson or appointment to another date, time and room. Shown with the
/// "RescheduleAppointmentTemplate"; SaveCommand is the dialog's primary command.
/// </summary>
public partial class RescheduleAppointmentViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    private Appointment _appointment;

    public RescheduleAppointmentViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public void Init(Appointment appointment)
    {
        _appointment = appointment;
        // Only the date part of firstDay is kept; the times come from startTime and endTime.
        Date = appointment.firstDay.Date;
        StartTime = appointment.startTime;
        EndTime = appointment.endTime;
        Room = appointment.room;
        // A null isDouble counts as false.
        IsDouble = appointment.isDouble == true;
    }

    /// <summary>
    /// Reads false before Init, while _appointment is still null.
    /// </summary>
    public bool IsCourseAppointment => _appointment?.courseFK != null;

    [ObservableProperty] private DateTime _date;
    [ObservableProperty] private TimeSpan _startTime;
    [ObservableProperty] private TimeSpan _endTime;
    [ObservableProperty] private string _room;
    [ObservableProperty] private bool _isDouble;

    private AsyncRelayCommand? _saveCommand;

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync);

    private async Task SaveAsync()
    {
        // Compared against the original times: 08:00-08:45 moved to 09:00-09:45 gives true, while
        // changing only the date or the room gives false.
        var isTimeChanged = StartTime != _appointment.startTime || EndTime != _appointment.endTime;

        await _commandService.RescheduleAppointment(_appointment.appointmentruleFK, _appointment.id, Date,
            StartTime, EndTime, Room, IsCourseAppointment, isTimeChanged, IsDouble);

        // Sent only after the reschedule completes; if it throws, no reload is asked for.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
