using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A to-do list, of a course, of a lesson (preparations) or of no course: one entry a to-do.
/// </summary>
public class TodoListViewModel : ChecklistViewModel
{
    public TodoListViewModel(IDataService dataService, IDispatcherService dispatcherService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService,
        IContentDialogService contentDialogService)
        : base(dataService, dispatcherService, requestScopeFactory, commandService, contentDialogService)
    {
    }

    /// <summary>
    /// A lesson's to-do list sorts by the lesson's date.
    /// </summary>
    public override DateTime SortCriteria =>
        Checklist.appointmentFK.HasValue
            ? DataService.GetAppointment(Checklist.appointmentFK.Value)?.firstDay ?? base.SortCriteria
            : base.SortCriteria;

    protected override List<BaseChecklistItemViewModel> LoadItems()
    {
        return DataService.GetChecklistEntries(Checklist)
            .Select(entry => (BaseChecklistItemViewModel)RequestScopeFactory.CreateTodoListItem(this, entry))
            .ToList();
    }
}
