/*
 * Supplies the course-specific parts of the generic master-detail view model. LoadItems fetches
 * courses from the data service and wraps each in an item view model. The overridden Create
 * methods supply the detail and sorting view models, and SortItems orders entries by title. Every
 * item passes Filter. Deleting a multi-selection removes those courses through the command
 * service, clears the selection and rebuilds the list.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Master list of all courses, archived ones included ("Views.NewCoursesPage"); the selected
/// course's pane is a CourseDetailViewModel. Sorting follows the title, and several courses can be
/// deleted at once.
/// </summary>
public class CoursesMasterDetailViewModel : MasterDetailViewModel<Course, CourseItemViewModel, CourseDetailViewModel, CourseSortingViewModel>
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICommandService _commandService;

    public CoursesMasterDetailViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;
    }

    public override bool IsMultiselectionAvailable => true;

    public override Task LoadItems()
    {
        // The old list is cleared before being replaced, and Refresh(true) then runs against the
        // new items.
        Items?.Clear();

        Items = new List<CourseItemViewModel>(_dataService.GetCourses(false, true)
            .Select(course => _requestScopeFactory.CreateCourseItem(course)));

        return Refresh(true);
    }

    /// <summary>
    /// Shows the changed course in its list entry; a course not in the list is ignored.
    /// </summary>
    public void UpdateCourse(Course course)
    {
        // Matches by id, since the incoming course may be a different object. For example, a
        // renamed course updates its entry's title in place without rebuilding the list.
        Items?.FirstOrDefault(item => item.Course.id == course.id)?.UpdateUi(course);
    }

    protected override CourseItemViewModel CreateItemViewModel(Course model)
    {
        return _requestScopeFactory.CreateCourseItem(model);
    }

    protected override CourseDetailViewModel CreateDetail(CourseItemViewModel itemViewModel)
    {
        if (itemViewModel == null) throw new ArgumentNullException(nameof(itemViewModel));

        return _requestScopeFactory.CreateCourseDetail(this, itemViewModel.Course);
    }

    protected override CourseSortingViewModel CreateSorting()
    {
        return _requestScopeFactory.CreateCourseSorting(this);
    }

    protected override bool Filter(CourseItemViewModel item)
    {
        return true;
    }

    protected override List<CourseItemViewModel> SortItems(List<CourseItemViewModel> items)
    {
        // Case is ignored under the current culture, so "biology" sorts before "Chemistry".
        return items.OrderBy(item => item.Title, StringComparer.CurrentCultureIgnoreCase).ToList();
    }

    protected override async void DeleteSelectedItemsCommandExecute()
    {
        // Distinct keeps one id per course even if the selection holds the same course more than
        // once.
        var courseIds = MultiSelectedItems.Select(item => item.Course.id).Distinct().ToList();
        await _commandService.DeleteCourses(courseIds);

        MultiSelectedItems.Clear();
        // Re-evaluates the delete command's can-execute state now that the selection is empty,
        // before the list is rebuilt.
        DeleteSelectedItemsCommand.NotifyCanExecuteChanged();
        await LoadItems();
    }
}
