/*
 * Copies one appointment's short and long description into the editable Title and Notes, then
 * saves both back through the command service and sends UpdateScheduleMessage. Init must run
 * before SaveCommand executes, because SaveAsync uses the stored appointment's id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Edits title and notes of this one date. Shown with the template of the same name; SaveCommand is the
/// dialog's primary command.
/// </summary>
public partial class EditAppointmentTitleNotesViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    public EditAppointmentTitleNotesViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    private Appointment _appointment;

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _notes;

    public void Init(Appointment appointment)
    {
        _appointment = appointment;
        Title = appointment.descriptionShort;
        Notes = appointment.descriptionLong;
    }

    private AsyncRelayCommand? _saveCommand;

    /// <summary>
    /// Created on first access and reused after that.
    /// </summary>
    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync);

    private async Task SaveAsync()
    {
        await _commandService.ChangeAppointmentTitleDescription(_appointment.id, Title, Notes);

        // This is reached only after the awaited save finishes, so a save that throws sends no
        // message.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
