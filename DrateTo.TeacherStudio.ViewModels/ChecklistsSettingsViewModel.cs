using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// View model for the checklists settings page.
/// </summary>
public partial class ChecklistsSettingsViewModel : ObservableRecipient, INavigationViewModel
{

    private IDataService _dataService;
    private IDispatcherService _dispatcherService;
    private ITeacherStudioSettingsService _settingsService;
    private IContentDialogService _contentDialogService;
    private IFlyoutService _flyoutService;
    private IRequestScopeFactory _requestScopeFactory;

    private CourseViewModel _selectedCourse;
    private ObservableCollection<ChecklistItemGroup> _checkLists;
    private List<ChecklistItemGroup> _checklists;
    private List<TimeFilterViewModel> _timeFilters;
    private int? _courseToLoad;
    private IList<NotableStateAttendances> _notableStateAttendances;
    private bool _isLoading;
    private bool _isShowingAddChecklistDialog;

    private List<MenuItemViewModel> _addMenuItems;
    private RelayCommand _closeChecklistsCommand;
    private RelayCommand _addChecklistCommand;
    private RelayCommand _addTodoListCommand;
    private readonly SemaphoreSlim _loadSemaphore = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Initializes a new instance of the <see cref="ChecklistsSettingsViewModel"/> class.
    /// </summary>
    public ChecklistsSettingsViewModel(IDataService dataService, IDispatcherService dispatcherService, ITeacherStudioSettingsService settingsService, IContentDialogService contentDialogService, IFlyoutService flyoutService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _dispatcherService = dispatcherService;
        _settingsService = settingsService;
        _contentDialogService = contentDialogService;
        _flyoutService = flyoutService;
        _requestScopeFactory = requestScopeFactory;

        _timeFilters = new List<TimeFilterViewModel>();
        // Only the 3-day filter counts weekdays; every other filter counts calendar days. The
        // TimeFilters property sorts these by display title, so the order shown in the UI follows
        // the localized text, not the span length.
        _timeFilters.Add(requestScopeFactory.CreateTimeFilter(TimeSpan.FromDays(3), Resources.TimeFilter3Days, TimeFilterCalculationStrategy.Weekdays));
        _timeFilters.Add(requestScopeFactory.CreateTimeFilter(TimeSpan.FromDays(7), Resources.TimeFilter1Week, TimeFilterCalculationStrategy.Days));
        _timeFilters.Add(requestScopeFactory.CreateTimeFilter(TimeSpan.FromDays(14), Resources.TimeFilter2Weeks, TimeFilterCalculationStrategy.Days));
        _timeFilters.Add(requestScopeFactory.CreateTimeFilter(TimeSpan.FromDays(90), Resources.TimeFilter90Days, TimeFilterCalculationStrategy.Days));
        _timeFilters.Add(requestScopeFactory.CreateTimeFilter(TimeSpan.FromDays(365), Resources.TimeFilter1Year, TimeFilterCalculationStrategy.Days));

        // Both messages trigger a forced reload, so the list reflects deletions and edits made
        // elsewhere while this page is open.
        Messenger.Register<ChecklistDeletedMessage>(this, (r, m) => ChecklistDeletedMessageReceived(m));
        Messenger.Register<ChecklistChangedMessage>(this, (r, m) => ChecklistChangedMessageReceived(m));
    }

    public string Title => Resources.ChecklistsSettings;

    public string Subtitle => string.Empty;

    public string Color => "#3B3B3B";

    public string Initials => string.Empty;

    public object ImageSource => null;

    public List<MenuItemViewModel> AddMenuItems => _addMenuItems ?? (_addMenuItems = new List<MenuItemViewModel>
    {
        new MenuItemViewModel(Resources.ChecklistStudents, AddChecklistCommand),
        new MenuItemViewModel(Resources.Todo, AddTodoListCommand)
    });

    /// <summary>
    /// Gets or sets the list of courses.
    /// </summary>
    /// <value>
    /// The list of courses.
    /// </value>
    [ObservableProperty]
    private ObservableCollection<CourseViewModel> _courses;

    /// <summary>
    /// Gets or sets the list of checklists for the selected course.
    /// </summary>
    /// <value>
    /// The list of checklists for the selected course.
    /// </value>
    public ObservableCollection<ChecklistItemGroup> Checklists
    {
        get => _checkLists;
        set => SetProperty(ref _checkLists, value);
    }

    /// <summary>
    /// Gets or sets the selected course.
    /// </summary>
    /// <value>
    /// The selected course.
    /// </value>
    public CourseViewModel SelectedCourse
    {
        get => _selectedCourse;

        set
        {
            // Returning early avoids a forced reload when the same course is selected again.
            if (_selectedCourse == value)
            {
                return;
            }

            SetProperty(ref _selectedCourse, value);
            // A course change always reloads the checklists, even when some are already loaded.
            StartLoadSelectedChecklists();
        }
    }

    /// <summary>
    /// Gets the time filters.
    /// </summary>
    /// <value>
    /// The time filters.
    /// </value>
    public List<TimeFilterViewModel> TimeFilters => _timeFilters.OrderBy(timeFilter => timeFilter.DisplayTitle).ToList();

    /// <summary>
    /// Gets or sets a value indicating whether done entries <see cref="ChecklistViewModel"/> and <see cref="ChecklistItemViewModel"/> should be hidden.
    /// </summary>
    /// <value>
    /// <c>true</c> if done entries should be hidden; otherwise, <c>false</c>.
    /// </value>
    public bool HideDoneEntries
    {
        get => _settingsService.HideDoneChecklistEntries;

        set
        {
            if (_settingsService.HideDoneChecklistEntries == value)
            {
                return;
            }

            // The setting is written before the forced reload so that the reload picks up the new
            // value.
            _settingsService.HideDoneChecklistEntries = value;
            OnPropertyChanged(nameof(HideDoneEntries));

            Load(true);
        }
    }

    /// <summary>
    /// Gets or sets the selected time filter.
    /// </summary>
    /// <value>
    /// The selected time filter.
    /// </value>
    public TimeFilterViewModel SelectedTimeFilter
    {
        // The setting stores the span as ticks, and the getter looks for a filter with the same
        // span. If the stored value matches none, it falls back to the first filter added, the
        // 3-day one. For example, 1 week is 7 × 864,000,000,000 = 6,048,000,000,000 ticks.
        get => _timeFilters.Where(timefilter => timefilter.TimeSpan.Ticks == _settingsService.ChecklistFilterTimeSpan).FirstOrDefault() ?? _timeFilters.First();

        set
        {
            if (_settingsService.ChecklistFilterTimeSpan == value.TimeSpan.Ticks)
            {
                return;
            }

            // The setting is written before Load, because the loaders read SelectedTimeFilter
            // while they build the lists and would otherwise still see the old span.
            _settingsService.ChecklistFilterTimeSpan = value.TimeSpan.Ticks;
            Load(true);

            OnPropertyChanged(nameof(SelectedTimeFilter));
        }
    }

    /// <summary>
    /// Gets the close checklists command.
    /// </summary>
    /// <value>
    /// The close checklists command.
    /// </value>
    public RelayCommand CloseChecklistsCommand => _closeChecklistsCommand ?? (_closeChecklistsCommand = new RelayCommand(CloseChecklistsCommandExecute));

    private void CloseChecklistsCommandExecute()
    {
        // Changes are saved before the flyout and dialog close, so edits made in the lists are
        // kept.
        SaveChanges();
        
        _flyoutService.CloseFlyout(DialogResult.Cancel);
        _contentDialogService.Cancel(false);
    }

    #region Add checklist

    /// <summary>
    /// Gets the add checklist command.
    /// </summary>
    /// <value>
    /// The add checklist command.
    /// </value>
    public RelayCommand AddChecklistCommand => _addChecklistCommand ?? (_addChecklistCommand = new RelayCommand(AddChecklistCommandExecute, CanAddChecklistCommand));

    /// <summary>
    /// One flag covers both add commands, so while either add dialog is open, neither can be
    /// started again.
    /// </summary>
    private bool CanAddChecklistCommand()
    {
        return !_isShowingAddChecklistDialog;
    }

    private async Task ShowAddChecklistDialog()
    {
        // The flag is set before notifying, so the bound button reads it as disabled.
        _isShowingAddChecklistDialog = true;
        try
        {
            AddChecklistCommand.NotifyCanExecuteChanged();

            var viewModel = _requestScopeFactory.CreateAddChecklist(null);
            // This waits until the dialog is closed, whether it was saved or cancelled.
            await _contentDialogService.ShowAsync(viewModel, Resources.AddChecklistStudents, "AddChecklistDialogTemplate", Resources.Add, viewModel.SaveCommand, Resources.Cancel, null);

            // To update the list
            Messenger.Send(new ChecklistChangedMessage(0));
        }
        finally
        {
            // The flag is reset in finally, so the command becomes usable again even if the dialog
            // throws.
            _isShowingAddChecklistDialog = false;
            AddChecklistCommand.NotifyCanExecuteChanged();
        }
    }

    private async void AddChecklistCommandExecute()
    {
        await ShowAddChecklistDialog();

        // After the dialog has closed, the settings page is requested for checklists.
        this.Messenger.Send(new OpenChecklistsSettingsMessage(ChecklistType.Checklist));
    }

    #endregion

    #region Add todoList

    /// <summary>
    /// Gets the add todo list command.
    /// </summary>
    /// <value>
    /// The add todo list command.
    /// </value>
    public RelayCommand AddTodoListCommand => _addTodoListCommand ?? (_addTodoListCommand = new RelayCommand(AddTodoListCommandExecute, CanAddTodoListCommand));

    private bool CanAddTodoListCommand()
    {
        return !_isShowingAddChecklistDialog;
    }

    private async Task ShowAddTodoListDialog()
    {
        // The flag is shared with the checklist dialog, so the two add dialogs cannot both be open
        // at once.
        _isShowingAddChecklistDialog = true;
        try
        {
            AddTodoListCommand.NotifyCanExecuteChanged();

            var viewModel = _requestScopeFactory.CreateAddTodoList(null);
            // This waits until the dialog is closed, whether it was saved or cancelled.
            await _contentDialogService.ShowAsync(viewModel, Resources.AddTodoList, "AddTodoListDialogTemplate", Resources.Add, viewModel.SaveCommand, Resources.Cancel, null);

            // To update the list
            Messenger.Send(new ChecklistChangedMessage(0));
        }
        finally
        {
            _isShowingAddChecklistDialog = false;
            AddTodoListCommand.NotifyCanExecuteChanged();
        }
    }

    private async void AddTodoListCommandExecute()
    {
        await ShowAddTodoListDialog();

        this.Messenger.Send(new OpenChecklistsSettingsMessage(ChecklistType.Todo));
    }

    #endregion



    /// <summary>
    /// Gets a value indicating whether this instance has checklists.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has checklists; otherwise, <c>false</c>.
    /// </value>
    public bool HasChecklists => Checklists != null && Checklists.Count > 0;

    /// <summary>
    /// Gets or sets a value indicating whether this instance is loading checklists.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is loading; otherwise, <c>false</c>.
    /// </value>
    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    /// <summary>
    /// Loads the specified settings.
    /// </summary>
    public async Task Load(bool force = false)
    {
        IsLoading = true;
        if (Courses == null)
        {
            // Courses are built only on the first Load; later loads keep the same list and
            // selection.
            Courses = GetCourses();
            if (_courseToLoad.HasValue)
            {
                // These lines assign the backing field directly so that the SelectedCourse setter
                // does not start its own reload; the explicit notifications follow. If
                // _courseToLoad matches no course id, the selection ends up null.
                _selectedCourse = Courses.OfType<CourseViewModel>().Where(course_ => course_.Course.id == _courseToLoad.Value).FirstOrDefault();
            }
            else
            {
                _selectedCourse = Courses.FirstOrDefault();
            }

            OnPropertyChanged(nameof(Courses));
            OnPropertyChanged(nameof(SelectedCourse));
        }

        // Notable attendances are fetched again on every Load, before the checklists, because
        // LoadChecklist builds the attendance lists from this snapshot.
        _notableStateAttendances = _dataService.GetNotableStateAttendances();

        // This is not forced unless the caller asks for it, so checklists that are already loaded
        // are kept.
        await LoadSelectedChecklists(force);
        IsLoading = false;
    }

    /// <summary>
    /// Reloads all checklists for the selected course.
    /// </summary>
    private void StartLoadSelectedChecklists()
    {
        // This always reloads, because the selected course has changed.
        LoadSelectedChecklists(true);
    }

    /// <summary>
    /// Reloads all checklists for the selected course.
    /// </summary>
    /// <param name="force">Whether to reload even if checklists are already loaded.</param>
    /// <returns></returns>
    private async Task LoadSelectedChecklists(bool force = false)
    {
        // Nothing loads before the courses exist, because the course list drives which courses are
        // loaded.
        if (Courses != null && Checklists == null | force)
        {
            Checklists = await GetSelectedChecklists();
            // HasChecklists is computed from the collection, so it is raised by hand after each
            // replacement.
            OnPropertyChanged(nameof(HasChecklists));
        }
    }

	/// <summary>
	/// Gets the courses.
	/// </summary>
	/// <returns></returns>
	private ObservableCollection<CourseViewModel> GetCourses()
    {
        // Natural sorting puts "Course 2" before "Course 10". The "all courses" entry is inserted
        // at index 0, so it is always first.
        List<Course> courses = _dataService.GetCourses(false, false).OrderBy(course => course.title, new NaturalSortComparer<string>(true)).ToList();
        Courses = new ObservableCollection<CourseViewModel>(courses.Select(course => _requestScopeFactory.CreateCourse(course)));
        Courses.Insert(0, _requestScopeFactory.CreateDummySelectionItem(Resources.AllCourses));
        return Courses;
    }

    /// <summary>
    /// Gets all checklists for the selected course.
    /// </summary>
    /// <returns></returns>
    private async Task<ObservableCollection<ChecklistItemGroup>> GetSelectedChecklists()
    {
        await _loadSemaphore.WaitAsync();
        try
        {
            _checklists = new List<ChecklistItemGroup>();

            if (_selectedCourse is DummySelectionItemViewModel)
            {
                foreach (CourseViewModelBase course in Courses.Where(x => x is not DummySelectionItemViewModel))
                {
                    if (course != null)
                    {
                        await LoadChecklist(course.Course);
                    }
                }

                // Todo-lists that have not courses
                List<TodoListViewModel> checklists = _dataService.GetChecklists("todo")
                    .Where(checklist => checklist.courseFK == null && SelectedTimeFilter.IsInFilter(checklist.dueDate.Value))
                    .Select(checklist => _requestScopeFactory.CreateTodoList(checklist, null))
                    .ToList();

                foreach (TodoListViewModel checklist in checklists)
                {
                    await checklist.DispatchLoadItems();
                    _checklists.Add(new ChecklistItemGroup(checklist.Items, checklist));
                }
            }
            else
            {
                await LoadChecklist(_selectedCourse.Course);
            }

            _checklists = _checklists.OrderBy(checklist => checklist.List.SortCriteria).ToList();
            return new ObservableCollection<ChecklistItemGroup>(_checklists);
        }
        catch (Exception)
        {
            // Any failure while loading gives an empty list, so the page shows no checklists
            // instead of propagating the exception.
            _checklists = new List<ChecklistItemGroup>();
            return new ObservableCollection<ChecklistItemGroup>(_checklists);
        }
        finally
        {
            _loadSemaphore.Release();
        }
    }



    private async Task LoadChecklist(Course course)
    {
        await Task.Run(async () =>
        {
            foreach (Course term in _dataService.GetTerms(course))
            {
                IEnumerable<IGrouping<int, NotableStateAttendances>> appointmentsForCourse = _notableStateAttendances.Where(noteableStateAttendance_ => noteableStateAttendance_.courseId == term.id).GroupBy(noteableStateAttendance_ => noteableStateAttendance_.appointmentId);
                foreach (IGrouping<int, NotableStateAttendances> appointmentGroup in appointmentsForCourse)
                {
                    List<NotableStateAttendances> attendances = appointmentGroup.ToList();
                    // This skips groups that end up with no attendances.
                    if (attendances.Count <= 0)
                    {
                        continue;
                    }

                    // Appointments that cannot be found are skipped.
                    Appointment appointment = _dataService.GetAppointment(appointmentGroup.Key);
                    if (appointment != null && SelectedTimeFilter.IsInFilter(appointment.firstDay))
                    {
                        AttendanceListViewModel attendanceListViewModel = _requestScopeFactory.CreateAttendanceChecklist(term, appointment, attendances);
                        await attendanceListViewModel.DispatchLoadItems();

                        _checklists.Add(new ChecklistItemGroup(attendanceListViewModel.Items, attendanceListViewModel));
                    }
                }
            }

            // Checklist that appear in list regarding the selected filter.
            List<ChecklistViewModel> checklistList = _dataService.GetChecklists(course, "checklist")
                .Where(checklist => SelectedTimeFilter.IsInFilter(checklist.dueDate.Value))
                .Select(checklist => _requestScopeFactory.CreateChecklist(checklist, course))
                .ToList();

            foreach (ChecklistViewModel checklist in checklistList)
            {
                await checklist.DispatchLoadItems();
                _checklists.Add(new ChecklistItemGroup(checklist.Items, checklist));
            }

            // Todo-lists that appear in the list regarding the selected filter.
            List<TodoListViewModel> checklists = _dataService.GetChecklists(course, "todo")
                .Where(checklist => !checklist.appointmentFK.HasValue || _dataService.GetAppointment(checklist.appointmentFK.Value) != null)
                .Where(checklist => SelectedTimeFilter.IsInFilter(checklist.appointmentFK.HasValue ? _dataService.GetAppointment(checklist.appointmentFK.Value).firstDay : checklist.dueDate.Value))
                .Select(checklist => _requestScopeFactory.CreateTodoList(checklist, course))
                .ToList();

            foreach (TodoListViewModel checklist in checklists)
            {
                await checklist.DispatchLoadItems();
                _checklists.Add(new ChecklistItemGroup(checklist.Items, checklist));
            }
        });

    }

    /// <summary>
    /// Saves all checklist changes.
    /// </summary>
    public void SaveChanges()
    {
        // Only the groups from the most recent load are saved, and nothing is saved before the
        // first load.
        if (_checklists != null)
        {
            foreach (ChecklistItemGroup checklist in _checklists)
            {
                checklist.List.SaveChanges();
            }
        }
    }

    /// <summary>
    /// Sets the course to load and reloads when it changed.
    /// </summary>
    /// <param name="course">The course.</param>
    public void SetSelectedCourseSilent(Course course)
    {
        int? oldItemToLoad = _courseToLoad;
        _courseToLoad = course?.id;

        // Load runs when the course id changes, and also every time null is passed. Load is only
        // forced when an existing course list is switched to a new course.
        if (_courseToLoad != oldItemToLoad || course == null)
        {
            bool reselect = Courses != null && _courseToLoad.HasValue;
            if (reselect)
            {
                _selectedCourse = Courses.OfType<CourseViewModel>().Where(course_ => course_.Course?.id == _courseToLoad.Value).FirstOrDefault();
                OnPropertyChanged(nameof(SelectedCourse));
            }

            Load(reselect);
        }
    }

    /// <summary>
    /// Sets the course to load and reloads when it changed.
    /// </summary>
    /// <param name="course">The course.</param>
    public void SetSelectedCourseSilent(CourseViewModelBase course)
    {
        // A null view model passes a null course through, which always triggers Load.
        SetSelectedCourseSilent(course?.Course);
    }

    private async void ChecklistDeletedMessageReceived(ChecklistDeletedMessage msg)
    {
        // The reload is marshalled through the dispatcher service, because messages can arrive
        // from other contexts.
        _dispatcherService.BeginInvoke(async () =>
        {
            await Load(true);
        }, true);
    }

    /// <summary>
    /// Called when a checklist is changed.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private async void ChecklistChangedMessageReceived(ChecklistChangedMessage msg)
    {
        _dispatcherService.BeginInvoke(async () =>
        {
            await Load(true);
        }, true);
    }
}
