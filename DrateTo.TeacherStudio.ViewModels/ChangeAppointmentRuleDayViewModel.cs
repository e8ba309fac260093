/*
 * Lets the user pick a new weekday for a whole appointment series in a weekday dialog that starts
 * on the rule's current weekday. Only the primary button applies the change. It then passes the
 * rule id and weekday to the command service and broadcasts UpdateScheduleMessage. Any other
 * result leaves the series unchanged and sends no message. Init must run before ChangeCommand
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
/// Moves the appointments of the whole series to another weekday.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentRuleDayViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentRuleDayViewModel(ICommandService commandService, IContentDialogService contentDialogService)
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
        // The preset weekday comes from the rule's first day. The dialog has no descriptive text.
        var (result, dayOfWeek) = await _contentDialogService.ShowDayOfWeekDialog(Resources.ChooseWeekday,
            string.Empty, Resources.Change, Resources.Cancel, _appointmentRule.firstDay.DayOfWeek);

        if (result != DialogResult.Primary)
        {
            return;
        }

        // Only the weekday is sent. Which dates move is left to the command service.
        await _commandService.ChangeAppointmentRuleDay(_appointmentRule.id, dayOfWeek);

        // Sent after the series change completes, so the reloaded schedule shows the moved dates.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
