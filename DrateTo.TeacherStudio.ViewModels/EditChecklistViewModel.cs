/*
 * Edits a checklist's title and optional due date. SaveCommand writes them through the command
 * service and is enabled only while the title has non-blank text.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Title and due date of a checklist (EditChecklistView); SaveCommand stores them.
/// </summary>
public class EditChecklistViewModel : ObservableObject
{
    private readonly ICommandService _commandService;
    private Checklist _checklist = null!;
    private string _title = string.Empty;
    private DateTime _dueDate = DateTime.Today;
    private bool _hasDueDate;
    private AsyncRelayCommand? _saveCommand;

    public EditChecklistViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    /// <summary>
    /// Writes the backing fields directly, so no PropertyChanged or CanExecuteChanged is raised.
    /// Call it before the view binds.
    /// </summary>
    public void Init(Checklist checklist)
    {
        _checklist = checklist;
        _title = checklist.title;
        _hasDueDate = checklist.dueDate.HasValue;
        // Without a stored due date, the picker still starts on today while HasDueDate stays
        // false.
        _dueDate = checklist.dueDate ?? DateTime.Today;
    }

    public string Title
    {
        get => _title;
        set
        {
            SetProperty(ref _title, value);
            // Re-evaluates the save condition on every edit, so changing the title to blanks
            // disables Save at once.
            SaveCommand.NotifyCanExecuteChanged();
        }
    }

    public DateTime DueDate
    {
        get => _dueDate;
        set => SetProperty(ref _dueDate, value);
    }

    public bool HasDueDate
    {
        get => _hasDueDate;
        set => SetProperty(ref _hasDueDate, value);
    }

    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(
        () => _commandService.ChangeChecklist(_checklist.id, Title, HasDueDate ? DueDate.Date : null),
        () => !string.IsNullOrWhiteSpace(Title));
}
