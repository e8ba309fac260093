/*
 * Deletes a single appointment by its id once the user confirms, then broadcasts
 * UpdateScheduleMessage. Init has to set the appointment before DeleteCommand executes, because
 * DeleteAsync reads _appointment.id.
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
/// Deletes this one date after the user confirms.
/// The user answers in a dialog of the dialog service; the schedule is told to reload.
/// </summary>
public class DeleteAppointmentViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    public DeleteAppointmentViewModel(ICommandService commandService, IContentDialogService contentDialogService)
    {
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    private Appointment _appointment;

    public void Init(Appointment appointment)
    {
        _appointment = appointment;
    }

    private AsyncRelayCommand? _deleteCommand;

    /// <summary>
    /// Created lazily and reused. While DeleteAsync runs, the command reports CanExecute false, so
    /// the dialog can't be opened twice from a bound button.
    /// </summary>
    public AsyncRelayCommand DeleteCommand => _deleteCommand ??= new AsyncRelayCommand(DeleteAsync);

    private async Task DeleteAsync()
    {
        var result = await _contentDialogService.ShowConfirmationDialog(Resources.DeleteAppointment, Resources.DeleteAppointmentMessage,
            Resources.Delete, Resources.Cancel);

        // Only Primary proceeds. Every other answer returns before the delete, and no reload is
        // requested.
        if (result != DialogResult.Primary)
        {
            return;
        }

        await _commandService.DeleteAppointment(_appointment.id);

        // Follows the awaited delete, so schedule views reload after the appointment is gone.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
