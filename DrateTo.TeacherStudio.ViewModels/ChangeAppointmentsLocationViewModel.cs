/*
 * Asks the user for a new location text for an appointment rule's series. On a primary answer it
 * has the command service change the location from FirstDay onward, then sends an
 * UpdateScheduleMessage through the messenger. Init has to run before ChangeCommand executes,
 * because ChangeAsync reads the rule's id, its room and FirstDay.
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
/// Changes the location (room) of the series from FirstDay on.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentsLocationViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentsLocationViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// Set only by Init; ChangeAsync reads its id and room.
    /// </summary>
    private AppointmentRule _appointmentRule;

    public DateTime FirstDay { get; private set; }

    public void Init(AppointmentRule appointmentRule, DateTime firstDay)
    {
        _appointmentRule = appointmentRule;
        // The time of day is dropped, so the change starts at midnight of the given day.
        FirstDay = firstDay.Date;
    }

    private AsyncRelayCommand? _changeCommand;

    public AsyncRelayCommand ChangeCommand => _changeCommand ??= new AsyncRelayCommand(ChangeAsync);

    private async Task ChangeAsync()
    {
        // The input is prefilled with the rule's current room, or an empty text when the rule has
        // none.
        var (result, location) = await _contentDialogService.ShowInputTextDialog(Resources.Location,
            Resources.LocationRoomPlaceholder, Resources.Change, Resources.Cancel, false, _appointmentRule.room ?? string.Empty);

        // Any answer other than the primary button leaves the series untouched and sends no
        // message.
        if (result != DialogResult.Primary)
        {
            return;
        }

        // The entered text is passed on as it is, so an empty entry is sent as well.
        await _commandService.ChangeAppointmentsLocation(_appointmentRule.id, location, FirstDay);

        // Sent only after the awaited command completes, so it does not go out when the change
        // throws.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
