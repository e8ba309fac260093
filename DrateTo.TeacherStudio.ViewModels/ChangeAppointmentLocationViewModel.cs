/*
 * Lets the user edit one appointment's location in a text dialog that starts with its current
 * room. Only the primary button applies the change. It then passes the text to the command service
 * and broadcasts UpdateScheduleMessage. Any other result leaves the room unchanged and sends no
 * message. Init must run before ChangeCommand executes.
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
/// Changes the location (room) of this one date.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentLocationViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentLocationViewModel(ICommandService commandService, IContentDialogService contentDialogService)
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
        // A null room is shown as empty text, so the dialog always receives a string.
        var (result, location) = await _contentDialogService.ShowInputTextDialog(Resources.Location,
            Resources.LocationRoomPlaceholder, Resources.Change, Resources.Cancel, false, _appointment.room ?? string.Empty);

        if (result != DialogResult.Primary)
        {
            return;
        }

        // The entered text is passed unchanged, including when it is empty.
        await _commandService.ChangeAppointmentLocation(_appointment.id, location);

        // Sent only after the location change completes, so the reload sees it.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
