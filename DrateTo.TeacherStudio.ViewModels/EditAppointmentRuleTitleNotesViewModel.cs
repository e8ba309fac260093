/*
 * Holds editable copies of a recurring rule's title and description. When SaveCommand runs, it
 * sends both to the command service under the rule's id, then broadcasts UpdateScheduleMessage.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Edits title and notes of the whole series. Shown with the template of the same name; SaveCommand is the
/// dialog's primary command.
/// </summary>
public partial class EditAppointmentRuleTitleNotesViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    public EditAppointmentRuleTitleNotesViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    private AppointmentRule _appointmentRule;

    /// <summary>
    /// The toolkit's source generator turns these fields into Title and Notes properties that raise
    /// PropertyChanged, which is why the class is partial.
    /// </summary>
    [ObservableProperty] private string _title;
    [ObservableProperty] private string _notes;

    public void Init(AppointmentRule appointmentRule)
    {
        _appointmentRule = appointmentRule;
        Title = appointmentRule.title;
        // Notes is backed by the rule's description field.
        Notes = appointmentRule.description;
    }

    private AsyncRelayCommand? _saveCommand;

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(SaveAsync);

    private async Task SaveAsync()
    {
        // Sends the current texts even if nothing changed. The reload message follows only after
        // this call completes.
        await _commandService.ChangeAppointmentRuleTitleDescription(_appointmentRule.id, Title, Notes);

        Messenger.Send(new UpdateScheduleMessage());
    }
}
