/*
 * Lets the user change one appointment's start and end time in a time dialog preset with its
 * current times. Only the primary button applies the change. It then passes both times for the
 * appointment's id to the command service and broadcasts UpdateScheduleMessage. Any other result
 * leaves the appointment unchanged and sends no message. Init must run before ChangeCommand
 * executes.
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
/// Changes the start and end time of this one date.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentTimeViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentTimeViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    private Appointment _appointment;

    public void Init(Appointment appointment)
    {
        _appointment = appointment;
    }

    private AsyncRelayCommand? _changeCommand;

    public AsyncRelayCommand ChangeCommand => _changeCommand ??= new AsyncRelayCommand(ChangeAsync);

    private async Task ChangeAsync()
    {
        // The dialog starts from this appointment's own times, not the series' times.
        var (result, startTime, endTime) = await _contentDialogService.ShowTimeDialog(Resources.EventHasTime,
            Resources.Change, Resources.Cancel, _appointment.startTime, _appointment.endTime);

        if (result != DialogResult.Primary)
        {
            return;
        }

        // Both times are sent together, even when only one was changed.
        await _commandService.ChangeAppointmentTime(_appointment.id, startTime, endTime);

        // Sent only after the time change completes, so the schedule reloads with it.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
