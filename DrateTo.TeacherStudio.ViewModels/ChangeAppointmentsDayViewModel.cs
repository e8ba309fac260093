/*
 * Asks the user for a new weekday for an appointment rule's series. On a primary answer it has the
 * command service move the appointments from FirstDay onward, then sends an UpdateScheduleMessage
 * through the messenger. Init has to run before ChangeCommand executes, because ChangeAsync reads
 * the rule's id and FirstDay.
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
/// Moves the appointments of the series from FirstDay on to another weekday.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class ChangeAppointmentsDayViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public ChangeAppointmentsDayViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// Set only by Init, which has to run before ChangeCommand executes.
    /// </summary>
    private AppointmentRule _appointmentRule;

    public DateTime FirstDay { get; private set; }

    public void Init(AppointmentRule appointmentRule, DateTime firstDay)
    {
        _appointmentRule = appointmentRule;
        // The time of day is dropped, so FirstDay is a plain date: 14:30 on a Tuesday becomes
        // midnight of that Tuesday, and its DayOfWeek preselects Tuesday in the dialog.
        FirstDay = firstDay.Date;
    }

    private AsyncRelayCommand? _changeCommand;

    /// <summary>
    /// Created on first access and then reused, so bindings always get the same command instance.
    /// </summary>
    public AsyncRelayCommand ChangeCommand => _changeCommand ??= new AsyncRelayCommand(ChangeAsync);

    private async Task ChangeAsync()
    {
        var (result, dayOfWeek) = await _contentDialogService.ShowDayOfWeekDialog(Resources.ChooseWeekday,
            string.Empty, Resources.Change, Resources.Cancel, FirstDay.DayOfWeek);

        // Any answer other than the primary button leaves the series untouched and sends no
        // message.
        if (result != DialogResult.Primary)
        {
            return;
        }

        await _commandService.ChangeAppointmentsDay(_appointmentRule.id, dayOfWeek, FirstDay);

        // Sent only after the awaited command completes, so it does not go out when
        // ChangeAppointmentsDay throws.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
