/*
 * Deletes the appointments of a rule from a given day onward after confirmation, and then
 * broadcasts UpdateScheduleMessage. Init sets both the rule and the cut-off day and must come
 * before DeleteCommand runs.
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
/// Deletes the series from FirstDay on after the user confirms.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class DeleteAppointmentsViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public DeleteAppointmentsViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    private AppointmentRule _appointmentRule;

    /// <summary>
    /// Holds only the date part. If Init is passed 14:30 on some day, midnight of that day is
    /// stored, so the cut-off falls at the start of the day.
    /// </summary>
    public DateTime FirstDay { get; private set; }

    public void Init(AppointmentRule appointmentRule, DateTime firstDay)
    {
        _appointmentRule = appointmentRule;
        FirstDay = firstDay.Date;
    }

    private AsyncRelayCommand? _deleteCommand;

    public AsyncRelayCommand DeleteCommand => _deleteCommand ??= new AsyncRelayCommand(DeleteAsync);

    private async Task DeleteAsync()
    {
        var result = await _contentDialogService.ShowConfirmationDialog(Resources.DeleteAppointmentRule, Resources.DeleteAppointmentRuleMessage,
            Resources.Delete, Resources.Cancel);

        // A non-Primary answer leaves the whole series untouched.
        if (result != DialogResult.Primary)
        {
            return;
        }

        // Passes the rule id together with FirstDay. The message below is sent only after this
        // call has completed.
        await _commandService.DeleteAppointments(_appointmentRule.id, FirstDay);

        Messenger.Send(new UpdateScheduleMessage());
    }
}
