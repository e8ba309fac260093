/*
 * Lets the user change the start and end time of a whole appointment series in a time dialog
 * preset with the rule's current times. Only the primary button applies the change. It then sends
 * both times for the rule's id through the command service and broadcasts UpdateScheduleMessage.
 * Any other result leaves the series unchanged and sends no message. Init must run before
 * ChangeCommand executes.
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
/// Changes the start and end time of the whole series.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentRuleTimeViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentRuleTimeViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    private AppointmentRule _appointmentRule;

    public void Init(AppointmentRule appointmentRule)
    {
        _appointmentRule = appointmentRule;
    }

    private AsyncRelayCommand? _changeCommand;

    public AsyncRelayCommand ChangeCommand => _changeCommand ??= new AsyncRelayCommand(ChangeAsync);

    private async Task ChangeAsync()
    {
        // The dialog returns the button result together with the chosen start and end time.
        var (result, startTime, endTime) = await _contentDialogService.ShowTimeDialog(Resources.EventHasTime,
            Resources.Change, Resources.Cancel, _appointmentRule.startTime, _appointmentRule.endTime);

        if (result != DialogResult.Primary)
        {
            return;
        }

        // Both times are sent in one command, even if only one of them was edited.
        await _commandService.ChangeAppointmentRuleTime(_appointmentRule.id, startTime, endTime);

        // Sent only after the change completes.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
