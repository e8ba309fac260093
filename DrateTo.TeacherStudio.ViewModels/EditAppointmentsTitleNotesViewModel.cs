/*
 * Edits title and description for the appointments of a rule from FirstDay onward. Init copies the
 * rule's current values into the bindable Title and Notes. SaveCommand hands them, with the rule
 * id and FirstDay, to the command service before broadcasting UpdateScheduleMessage.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Edits title and notes of the series from FirstDay on. Shown with the template of the same name; SaveCommand is the
/// dialog's primary command.
/// </summary>
public partial class EditAppointmentsTitleNotesViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    public EditAppointmentsTitleNotesViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    private AppointmentRule _appointmentRule;

    public DateTime FirstDay { get; private set; }

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _notes;

    public void Init(AppointmentRule appointmentRule, DateTime firstDay)
    {
        _appointmentRule = appointmentRule;
        // Time of day is dropped, so the change starts at midnight of the chosen day.
        FirstDay = firstDay.Date;
        Title = appointmentRule.title;
        Notes = appointmentRule.description;
    }

    private AsyncRelayCommand? _saveCommand;

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync);

    private async Task SaveAsync()
    {
        // Awaited before the message, so the reloaded schedule shows the new texts.
        await _commandService.ChangeAppointmentsTitleDescription(_appointmentRule.id, Title, Notes, FirstDay);

        Messenger.Send(new UpdateScheduleMessage());
    }
}
