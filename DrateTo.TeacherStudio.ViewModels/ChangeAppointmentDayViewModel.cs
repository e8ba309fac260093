/*
 * Lets the user pick a new day for one appointment in a date dialog that starts on the
 * appointment's current day. Only the primary button applies the change. It then sends the new day
 * through the command service and broadcasts UpdateScheduleMessage. Any other dialog result leaves
 * the appointment unchanged and sends nothing. Init must run before ChangeCommand executes.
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
/// Moves this one date to another day.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentDayViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentDayViewModel(ICommandService commandService, IContentDialogService contentDialogService)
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
        // The dialog returns both the button result and the chosen day. Its text shows the current
        // display date.
        var (result, day) = await _contentDialogService.ShowDateDialog(Resources.EventDate,
            _appointment.GetDisplayDateString(), Resources.Change, Resources.Cancel, _appointment.firstDay);

        if (result != DialogResult.Primary)
        {
            return;
        }

        // .Date drops the time of day, so a picked value of 14:30 is sent as 00:00 of the same
        // day.
        await _commandService.ChangeAppointmentDay(_appointment.id, day.Date);

        // Sent only after the command has completed.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
