/*
 * Asks the user for a new start and end time for an appointment rule's series. On a primary answer
 * it has the command service apply both times from FirstDay onward, then sends an
 * UpdateScheduleMessage through the messenger. Init has to run before ChangeCommand executes,
 * because ChangeAsync reads the rule's id, its times and FirstDay.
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
/// Changes the start and end time of the series from FirstDay on.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentsTimeViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentsTimeViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// Set only by Init; ChangeAsync reads its id and its current times.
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
        // The dialog is prefilled with the rule's current start and end time.
        var (result, startTime, endTime) = await _contentDialogService.ShowTimeDialog(Resources.EventHasTime,
            Resources.Change, Resources.Cancel, _appointmentRule.startTime, _appointmentRule.endTime);

        // Any answer other than the primary button leaves the series untouched and sends no
        // message.
        if (result != DialogResult.Primary)
        {
            return;
        }

        // Both times chosen in the dialog are sent in one call, together with the rule id and the
        // first day.
        await _commandService.ChangeAppointmentsTime(_appointmentRule.id, startTime, endTime, FirstDay);

        Messenger.Send(new UpdateScheduleMessage());
    }
}
