/*
 * Master list of appointments for the lessons view. LoadItems rebuilds the course filters with an
 * all-entries filter first, wraps every non-blocked appointment in an item view model, and selects
 * that first filter. Refresh runs the base refresh and then groups the filtered items by first day
 * in ascending date order. The filter passes either everything or only lessons of the selected
 * course. Adding a lesson or an appointment through a dialog reloads everything on success, and
 * UpdateItem refreshes a single item in place.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;
using LL=DrateTo.TeacherStudio.Localization;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonsMasterDetailViewModel : MasterDetailViewModel<AppointmentAggregate, LessonItemViewModel, LessonDetailViewModel, LessonSortingViewModel>
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IScheduleDataService _scheduleDataService;
    private readonly IContentDialogService _contentDialogService;

    public LessonsMasterDetailViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory, IScheduleDataService scheduleDataService, IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
        _scheduleDataService = scheduleDataService;
        _contentDialogService = contentDialogService;
    }

    private ObservableCollection<LessonItemGroup> _groupedItems;

    public ObservableCollection<LessonItemGroup> GroupedItems
    {
        get => _groupedItems;
        set => SetProperty(ref _groupedItems, value);
    }

    public override bool IsFilteringAvailable => true;

    protected override bool Filter(LessonItemViewModel item)
    {
        return FilterForCourse(item);
    }

    public override Task LoadItems()
    {
        // Filters are rebuilt from scratch on each load. The all-entries filter is inserted at
        // index 0 after the course filters are added, so First() below selects it.
        Filters.Clear();

        var courses = _dataService.GetCourses(false, false);
        foreach (var course in courses)
        {
            Filters.Add(_requestScopeFactory.CreateItemFilterCourse(course));
        }

        Filters.Insert(0, _requestScopeFactory.CreateItemFilter(LL.Resources.AllLessonsAndAppointments));

        Items?.Clear();

        var aggregates = _scheduleDataService.GetAllNotBlockedAppointments();

        Items = new List<LessonItemViewModel>(aggregates.Select(appointment => _requestScopeFactory.CreateLessonItem(appointment)));
        // SortItems returns the list unchanged, so items keep the order given by the schedule
        // service.
        Items = SortItems(Items);

        SelectedFilter = Filters.First();

        return Task.CompletedTask;
    }

    private void UpdateGroupedItems()
    {
        // Items sharing a first day form one group keyed by that day. For example, two items on
        // the same day and one on the next give two groups, in date order. Order inside a group
        // follows FilteredItems.
        var result = FilteredItems
            .GroupBy(item => item.Appointment.Appointment.firstDay)
            .OrderBy(g => g.Key)
            .Select(g => new LessonItemGroup(g) { Key = g.Key });

        GroupedItems = new ObservableCollection<LessonItemGroup>(result);
    }

    public override Task Refresh(bool restoreSelection)
    {
        // The base refresh's task is not awaited; grouping runs as soon as that call returns.
        base.Refresh(restoreSelection);

        UpdateGroupedItems();

        return Task.CompletedTask;
    }

    protected override List<LessonItemViewModel> SortItems(List<LessonItemViewModel> items)
    {
        return items;
    }

    protected override LessonDetailViewModel CreateDetail(LessonItemViewModel itemViewModel)
    {
        if (itemViewModel == null) throw new ArgumentNullException(nameof(itemViewModel));

        return _requestScopeFactory.CreateLessonDetail(this, itemViewModel.Appointment);
    }

    private bool FilterForCourse(LessonItemViewModel item)
    {
        // The all-entries filter passes every item. A course filter passes only lessons whose
        // course id matches, so plain appointments are hidden. Any other filter type hides
        // everything.
        if (SelectedFilter.IsAll)
        {
            return true;
        }

        if (SelectedFilter is ItemFilterCourseViewModel itemFilterCourse)
        {
            return SelectedFilter.IsAll || (item.IsLesson && item.Course.id == itemFilterCourse.Course.id);
        }

        return false;
    }

    protected override async void AddItemCommandExecute()
    {
        // The add-lesson dialog is pre-filled with today's date and, when a course filter is
        // selected, that course; otherwise the course is null.
        DateTime selectedDateTime = DateTime.Today;
        Course selectedCourse = null;
        if (SelectedFilter is ItemFilterCourseViewModel itemFilterCourseViewModel)
        {
            selectedCourse = itemFilterCourseViewModel.Course;
        }

        var viewModel = _requestScopeFactory.CreateAddLesson(selectedCourse, selectedDateTime);
        // The list is reloaded only when the dialog ends with OK.
        if (await _contentDialogService.ShowAsync(viewModel, LL.Resources.AddLesson, "AddLessonTemplate", LL.Resources.Add, viewModel.SaveCommand, LL.Resources.Cancel, null) == DialogResult.OK)
        {
            await LoadItems();
        }
    }

    private RelayCommand _addAppointmentCommand;

    public RelayCommand AddAppointmentCommand => _addAppointmentCommand ?? (_addAppointmentCommand = new RelayCommand(AddAppointmentCommandExecute));

    private async void AddAppointmentCommandExecute()
    {
        if (await Commands.AddAppointmentCommand(_requestScopeFactory, _contentDialogService, DateTime.Today))
        {
            await LoadItems();
        }
    }

    public void UpdateItem(Appointment appointment)
    {
        // Matches on appointment id. No match leaves everything unchanged, while more than one
        // match makes SingleOrDefault throw.
        var result = Items.SingleOrDefault(i => i.Appointment.Appointment.id == appointment.id);
        result?.UpdateUi(appointment);
    }
}
