/*
 * Wraps one Checklist and its optional Course for the checklists page. LoadItems builds one item
 * row for each entry-and-student pair the data service returns. The menu offers two actions. Edit
 * opens a dialog and announces a ChecklistChangedMessage on a primary answer. Delete removes the
 * checklist and announces a ChecklistDeletedMessage. Init has to run first, since every member
 * reads Checklist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A student checklist of a course: one entry a student.
/// </summary>
public class ChecklistViewModel : BaseChecklistViewModel
{
    private readonly IContentDialogService _contentDialogService;
    private AsyncRelayCommand? _editCommand;
    private AsyncRelayCommand? _deleteCommand;

    public ChecklistViewModel(IDataService dataService, IDispatcherService dispatcherService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService,
        IContentDialogService contentDialogService)
        : base(dataService, dispatcherService, requestScopeFactory, commandService)
    {
        _contentDialogService = contentDialogService;
    }

    public void Init(Checklist checklist, Course? course)
    {
        Checklist = checklist;
        Course = course;
    }

    /// <summary>
    /// Set only by Init; null until then.
    /// </summary>
    public Checklist Checklist { get; private set; } = null!;

    public override string Title => Checklist.title;

    /// <summary>
    /// A checklist without a due date gets DateTime.MinValue, the smallest possible date, as its
    /// sort key.
    /// </summary>
    public override DateTime SortCriteria => Checklist.dueDate ?? DateTime.MinValue;

    protected override List<BaseChecklistItemViewModel> LoadItems()
    {
        // Each pair becomes an item from the request scope factory, with this checklist as its
        // parent, cast to the base item type that the list holds.
        return DataService.GetChecklistEntriesAndStudents(Checklist)
            .Select(entry => (BaseChecklistItemViewModel)RequestScopeFactory.CreateChecklistItem(this, entry.ChecklistEntry, entry.Student))
            .ToList();
    }

    /// <summary>
    /// A new list is built on every read, while the two commands inside it are created once and
    /// reused.
    /// </summary>
    public override List<MenuItemViewModel> MenuItems => new()
    {
        new(Localization.Resources.Edit, EditCommand),
        new(Localization.Resources.Delete, DeleteCommand)
    };

    /// <summary>
    /// Changes title and due date in "EditChecklistTemplate".
    /// </summary>
    public AsyncRelayCommand EditCommand => _editCommand ??= new AsyncRelayCommand(async () =>
    {
        // A fresh edit view model is built for each opening of the dialog.
        var editChecklist = new EditChecklistViewModel(CommandService);
        editChecklist.Init(Checklist);
        var result = await _contentDialogService.ShowAsync(editChecklist, Title, "EditChecklistTemplate",
            Localization.Resources.Save, editChecklist.SaveCommand, Localization.Resources.Cancel, null);
        // Only the primary (Save) answer announces a change; any other answer sends nothing.
        if (result == DialogResult.Primary) Messenger.Send(new ChecklistChangedMessage(Checklist.id));
    });

    public AsyncRelayCommand DeleteCommand => _deleteCommand ??= new AsyncRelayCommand(async () =>
    {
        // The message follows the awaited removal, so it is not sent when RemoveChecklist throws.
        await CommandService.RemoveChecklist(Checklist.id);
        Messenger.Send(new ChecklistDeletedMessage(Checklist.id));
    });
}
