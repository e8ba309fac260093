/*
 * Provides the students screen on top of the generic master-detail base. It loads one item per
 * aggregate from the membership data service, filters the items by search text and sorts them by
 * display name. It also creates the detail and sorting view models through the factory. Deleting
 * the selection sends the chosen students' ids to the command service and then loads the list
 * again from the data.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Master list of all students with their courses ("Views.NewStudentsPage"); the selected
/// student's pane is a StudentDetailViewModel. Searching matches the display name, sorting follows
/// the display name, and several students can be deleted at once.
/// </summary>
public class StudentsMasterDetailViewModel : MasterDetailViewModel<StudentCourseAggregate, StudentItemViewModel, StudentDetailViewModel, StudentSortingViewModel>
{
    private readonly ICourseMembershipDataService _courseMembershipDataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICommandService _commandService;

    public StudentsMasterDetailViewModel(ICourseMembershipDataService courseMembershipDataService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
    {
        _courseMembershipDataService = courseMembershipDataService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;
    }

    public override bool IsSortingAvailable => true;
    public override bool IsSearchingAvailable => true;
    public override bool IsMultiselectionAvailable => true;

    public override Task LoadItems()
    {
        // The old list is emptied before a new one replaces it.
        Items?.Clear();

        Items = new List<StudentItemViewModel>(_courseMembershipDataService.GetAllStudents()
            .Select(studentCourse => _requestScopeFactory.CreateStudentItem(studentCourse)));

        return Refresh(true);
    }

    protected override StudentItemViewModel CreateItemViewModel(StudentCourseAggregate model)
    {
        return _requestScopeFactory.CreateStudentItem(model);
    }

    protected override StudentDetailViewModel CreateDetail(StudentItemViewModel itemViewModel)
    {
        // A detail needs an item, so null is rejected.
        if (itemViewModel == null) throw new ArgumentNullException(nameof(itemViewModel));

        return _requestScopeFactory.CreateStudentDetail(this, itemViewModel.StudentCourse);
    }

    protected override StudentSortingViewModel CreateSorting()
    {
        return _requestScopeFactory.CreateStudentSorting(this);
    }

    /// <summary>
    /// Without a query every student is shown; otherwise the display name must contain it,
    /// ignoring case.
    /// </summary>
    protected override bool Filter(StudentItemViewModel item)
    {
        // A blank or whitespace-only query shows every item. Otherwise the trimmed query is
        // matched anywhere in the name, ignoring case: "  ann " matches "Joanna". A null name
        // counts as empty, so it matches only when there is no query.
        return string.IsNullOrWhiteSpace(Query)
               || (item.DisplayName ?? string.Empty).Contains(Query.Trim(), StringComparison.CurrentCultureIgnoreCase);
    }

    protected override List<StudentItemViewModel> SortItems(List<StudentItemViewModel> items)
    {
        // Ordered by the current culture, ignoring case.
        return items.OrderBy(item => item.DisplayName, StringComparer.CurrentCultureIgnoreCase).ToList();
    }

    protected override async void DeleteSelectedItemsCommandExecute()
    {
        // Distinct drops repeated ids when several selected items refer to the same student.
        var studentIds = MultiSelectedItems.Select(item => item.Student.id).Distinct().ToList();
        await _commandService.DeleteStudents(studentIds);

        // The selection is cleared and the command's can-execute state is re-evaluated before the
        // reload, since the deleted items are gone.
        MultiSelectedItems.Clear();
        DeleteSelectedItemsCommand.NotifyCanExecuteChanged();
        await LoadItems();
    }
}
