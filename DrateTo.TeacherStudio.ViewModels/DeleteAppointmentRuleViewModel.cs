/*
 * Confirms with the user and then deletes a recurring appointment rule by its id, after which
 * UpdateScheduleMessage tells schedule views to reload. Init must supply the rule before
 * DeleteCommand runs, since DeleteAsync reads its id.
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
/// Deletes the whole series after the user confirms.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class DeleteAppointmentRuleViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public DeleteAppointmentRuleViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    private AppointmentRule _appointmentRule;

    public void Init(AppointmentRule appointmentRule)
    {
        _appointmentRule = appointmentRule;
    }

    private AsyncRelayCommand? _deleteCommand;

    /// <summary>
    /// Built on first access and reused. While DeleteAsync is still awaiting, the AsyncRelayCommand
    /// reports CanExecute false, so a bound button stays disabled until it finishes.
    /// </summary>
    public AsyncRelayCommand DeleteCommand => _deleteCommand ??= new AsyncRelayCommand(DeleteAsync);

    private async Task DeleteAsync()
    {
        var result = await _contentDialogService.ShowConfirmationDialog(Resources.DeleteAppointmentRule, Resources.DeleteAppointmentRuleMessage,
            Resources.Delete, Resources.Cancel);

        // Only a Primary result goes on to the delete. Any other answer returns with the rule
        // untouched and no message sent.
        if (result != DialogResult.Primary)
        {
            return;
        }

        await _commandService.DeleteAppointmentRule(_appointmentRule.id);

        // Sent only after the awaited delete, so a reloaded schedule no longer holds the rule. If
        // the delete throws, no message is sent.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
