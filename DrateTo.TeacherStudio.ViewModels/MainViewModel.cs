/*
 * Backs the app's shell and home page in one long-lived view model. Pane commands navigate through
 * the navigation service and close an unpinned pane; bar members read the navigation service's
 * current view model and are all re-raised after each navigation or step. Sync status members
 * combine the settings' dates with the shared sync state. Home lists are built lazily: courses by
 * the request scope factory, students on a worker thread and then swapped in on the dispatcher,
 * with VisibleStudents filtered from them. Messenger messages from other pages trigger these
 * refreshes, and most changes reach bindings through the dispatcher's BeginInvoke.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels.Messages;
using TeacherStudio.ViewModels;
using ViewModels;
using ViewModels.Messages;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The shell: navigation pane (pages, sync status, dialogs), navigation bar (title of the current
/// page, back, previous/next) and the home page (courses and students lists, start-up notices).
/// One instance for the whole app.
/// </summary>
public partial class MainViewModel : ObservableRecipient
{
    private readonly INavigationService _navigationService;
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IContentDialogService _contentDialogService;
    private readonly IDispatcherService _dispatcherService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IAutoSyncService _autoSyncService;
    private readonly ISyncState _syncState;
    private readonly IToastService _toastService;
    private readonly ITeacherStudioLicenseService _licenseService;
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly IPlatformService _platformService;
    private readonly IFlyoutService _flyoutService;

    private bool _isPaneOpen;
    private bool _isBuyUnlimitedCoursesVisible;
    private bool _showStudentsFilterOptions;
    private bool _searchFilterForActiveStudents;
    private string _studentQueryTextBox = string.Empty;
    /// <summary>
    /// Null until first read; the Students getter puts an empty collection here, which is why
    /// LoadStudents also checks Count.
    /// </summary>
    private ObservableCollection<StudentViewModel> _students;
    /// <summary>
    /// Null means the course list is built again on the next read of Courses.
    /// </summary>
    private ObservableCollection<CourseViewModel> _courses;
    /// <summary>
    /// Stops a second update-history dialog within one run.
    /// </summary>
    private bool _isUpdateHistoryShown;

    /// <summary>
    /// Every messenger registration is made here, so the shell reacts to messages from its
    /// construction on; the navigation event is likewise subscribed once.
    /// </summary>
    public MainViewModel(INavigationService navigationService, IDataService dataService, ICommandService commandService,
        ITeacherStudioSettingsService settingsService, IContentDialogService contentDialogService, IDispatcherService dispatcherService,
        IRequestScopeFactory requestScopeFactory, IAutoSyncService autoSyncService, ISyncState syncState, IToastService toastService,
        ITeacherStudioLicenseService licenseService, IApplicationInfoService applicationInfoService, IPlatformService platformService,
        IFlyoutService flyoutService, ShellSyncSettingsViewModel shellSyncSettings)
    {
        _navigationService = navigationService;
        _dataService = dataService;
        _commandService = commandService;
        _settingsService = settingsService;
        _contentDialogService = contentDialogService;
        _dispatcherService = dispatcherService;
        _requestScopeFactory = requestScopeFactory;
        _autoSyncService = autoSyncService;
        _syncState = syncState;
        _toastService = toastService;
        _licenseService = licenseService;
        _applicationInfoService = applicationInfoService;
        _platformService = platformService;
        _flyoutService = flyoutService;
        Sync = shellSyncSettings;

        // Until the first licence check answers, the stored store licence decides.
        _isBuyUnlimitedCoursesVisible = !_settingsService.LicenseUnlimitedCoursesActive;
        // A pinned pane starts open, an unpinned one closed.
        _isPaneOpen = _settingsService.IsNavigationPanePinned;

        _navigationService.OnNavigation += NavigationService_OnNavigation;
        // Previous/next on the student page swaps the student in place, without navigating.
        Messenger.Register<MainViewModel, SelectStudentMessage>(this, (r, m) => r.NavigationService_OnNavigation(r, null));

        Messenger.Register<MainViewModel, UpdateSyncStatusMessage>(this, (r, m) => r.UpdateSyncStatus());
        // After a sync, the status and the home lists are both read again.
        Messenger.Register<MainViewModel, SyncFinishedMessage>(this, (r, m) =>
        {
            r.UpdateSyncStatus();
            r.ReloadHome();
        });
        Messenger.Register<MainViewModel, UpdateAutoSyncMessage>(this, (r, m) => r.UpdateSyncStatus());
        Messenger.Register<MainViewModel, PlusFeaturesChangeMessage>(this, (r, m) => r.PlusFeaturesChanged());
        Messenger.Register<MainViewModel, LicenseCheckMessage>(this, (r, m) => r.LicenseChecked(m));
        // Adding or hiding a course only rebuilds the course list; edits, resets and student
        // changes go through ReloadHome, which also reloads students and every bar member.
        Messenger.Register<MainViewModel, CourseAddedMessage>(this, (r, m) => r.ReloadCourses());
        Messenger.Register<MainViewModel, CourseChangedMessage>(this, (r, m) => r.ReloadHome());
        Messenger.Register<MainViewModel, ShowHideCourseMessage>(this, (r, m) => r.ReloadCourses());
        Messenger.Register<MainViewModel, ResetCourseMessage>(this, (r, m) => r.ReloadHome());
        Messenger.Register<MainViewModel, StudentChangedMessage>(this, (r, m) => r.ReloadHome());
        Messenger.Register<MainViewModel, ReloadStudentMasterDetailMessage>(this, (r, m) => r.ReloadHome());
    }

    #region Navigation pane
    public ShellSyncSettingsViewModel Sync { get; }

    public bool IsPaneOpen
    {
        get => _isPaneOpen;
        set => SetProperty(ref _isPaneOpen, value);
    }

    /// <summary>
    /// Stored in the settings; MainView moves the pane beside the page when it hears
    /// PinStateChangedMessage.
    /// </summary>
    public bool IsNavigationPanePinned
    {
        get => _settingsService.IsNavigationPanePinned;
        set
        {
            // An unchanged value neither touches the settings nor sends PinStateChangedMessage.
            if (_settingsService.IsNavigationPanePinned == value)
            {
                return;
            }
            _settingsService.IsNavigationPanePinned = value;
            OnPropertyChanged();
            // IsOverlayPinned mirrors this setting, so it is raised with it.
            OnPropertyChanged(nameof(IsOverlayPinned));
            Messenger.Send(new PinStateChangedMessage());
        }
    }

    /// <summary>
    /// Both read the licence service on each get; PlusFeaturesChanged raises them again when the
    /// plus features change.
    /// </summary>
    public bool IsCoursesVisible => _licenseService.IsCoursesPlusFeatureAvailable;

    public bool IsStudentsVisible => _licenseService.IsStudentsPlusFeatureAvailable;

    public bool IsBuyUnlimitedCoursesVisible
    {
        get => _isBuyUnlimitedCoursesVisible;
        private set => SetProperty(ref _isBuyUnlimitedCoursesVisible, value);
    }

    private void PlusFeaturesChanged()
    {
        // Raised through the dispatcher so bound views hear it on their thread.
        _dispatcherService.BeginInvoke(() =>
        {
            OnPropertyChanged(nameof(IsCoursesVisible));
            OnPropertyChanged(nameof(IsStudentsVisible));
        });
    }

    private void LicenseChecked(LicenseCheckMessage msg)
    {
        // A successful check hides the buy entry, a failed one shows it.
        _dispatcherService.BeginInvoke(() => IsBuyUnlimitedCoursesVisible = !msg.IsSuccessfull);
    }

    /// <summary>
    /// An unpinned pane closes once a page has been chosen.
    /// </summary>
    private void NavigateFromPane(string pageName, object parameter = null)
    {
        // A pinned pane stays open beside the page.
        if (!IsNavigationPanePinned)
        {
            IsPaneOpen = false;
        }
        _navigationService.Navigate(pageName, parameter);
    }

    private RelayCommand _homeCommand;
    /// <summary>
    /// Same pane rule as NavigateFromPane, but through NavigateTo rather than Navigate.
    /// </summary>
    public RelayCommand HomeCommand => _homeCommand ??= new RelayCommand(() =>
    {
        if (!IsNavigationPanePinned)
        {
            IsPaneOpen = false;
        }
        // Home is the bottom of the stack, so the stack is cleared.
        _navigationService.NavigateTo("Views.HomeView");
    });

    private RelayCommand _scheduleCommand;
    /// <summary>
    /// Each pane entry passes its page name to NavigateFromPane.
    /// </summary>
    public RelayCommand ScheduleCommand => _scheduleCommand ??= new RelayCommand(() => NavigateFromPane("Views.ScheduleView"));

    private RelayCommand _checklistsCommand;
    public RelayCommand ChecklistsCommand => _checklistsCommand ??= new RelayCommand(() => NavigateFromPane("Views.ChecklistsView"));

    private RelayCommand _coursesCommand;
    public RelayCommand CoursesCommand => _coursesCommand ??= new RelayCommand(() => NavigateFromPane("Views.NewCoursesPage"));

    private RelayCommand _studentsCommand;
    public RelayCommand StudentsCommand => _studentsCommand ??= new RelayCommand(() => NavigateFromPane("Views.NewStudentsPage"));

    /// <summary>
    /// The store purchase lives on the licensing tab of the settings.
    /// </summary>
    private RelayCommand _buyUnlimitedCoursesCommand;
    public RelayCommand BuyUnlimitedCoursesCommand => _buyUnlimitedCoursesCommand ??= new RelayCommand(() => NavigateFromPane("Views.SettingsView", "Views.LicensingView"));

    private RelayCommand _preferencesCommand;
    public RelayCommand PreferencesCommand => _preferencesCommand ??= new RelayCommand(() => NavigateFromPane("Views.SettingsView"));

    private AsyncRelayCommand _updateHistoryCommand;
    public AsyncRelayCommand UpdateHistoryCommand => _updateHistoryCommand ??= new AsyncRelayCommand(ShowUpdateHistory);

    private async Task ShowUpdateHistory()
    {
        // The history is loaded before the dialog opens, and the dialog has only a close button.
        var updateHistory = _requestScopeFactory.CreateUpdateHistory();
        await updateHistory.LoadUpdateInformation();
        await _contentDialogService.ShowAsync(updateHistory, Resources.UpdateHistory, "UpdateHistoryTemplate", Resources.Close);
    }

    private AsyncRelayCommand _feedbackCommand;
    /// <summary>
    /// Each run creates a fresh feedback view model and shows it with a close button only.
    /// </summary>
    public AsyncRelayCommand FeedbackCommand => _feedbackCommand ??= new AsyncRelayCommand(async () =>
    {
        await _contentDialogService.ShowAsync(_requestScopeFactory.CreateFeedback(), Resources.Feedback, "FeedbackTemplate", Resources.Close);
    });
    #endregion

    #region Sync status
    public bool IsSyncing => _syncState.IsSyncInProgress;

    /// <summary>
    /// E.g. a local change at 10:05 after a sync at 10:00 counts as pending; equal times do not.
    /// </summary>
    private bool HasLocalChanges => _settingsService.LastLocalDataChange > _settingsService.LastSyncDate;

    /// <summary>
    /// Shown only while automatic sync is on: running, data changed since the last upload, or up
    /// to date.
    /// </summary>
    public string SyncStatusText
    {
        get
        {
            // With automatic sync off the status line stays empty, whatever the dates say.
            if (!_settingsService.IsAutoSyncActive)
            {
                return string.Empty;
            }
            if (IsSyncing)
            {
                // A running sync outranks pending changes.
                return Resources.AutoSyncIsRunningText;
            }
            return HasLocalChanges ? Resources.AutoSyncDataChangedText : Resources.AutoSyncDataIsUptoDateText;
        }
    }

    /// <summary>
    /// Orange only when automatic sync is on, idle and changes are pending; otherwise the bar's
    /// foreground colour.
    /// </summary>
    public string SyncStatusColor => _settingsService.IsAutoSyncActive && !IsSyncing && HasLocalChanges ? "#FFA500" : ColorConstants.AppBarForeground;

    /// <summary>
    /// The time of the last upload, e.g. "Last Upload: 03.05.2024 14:10"; the sync step while a
    /// sync runs.
    /// </summary>
    public string SyncDetailText
    {
        get
        {
            if (!_settingsService.IsAutoSyncActive)
            {
                return string.Empty;
            }
            if (IsSyncing)
            {
                return _syncState.SyncStep;
            }
            // A default date means no upload yet; otherwise the stored time is shown in local time
            // with the culture's short date and time ("g").
            return _settingsService.LastSyncDate == default
                ? string.Empty
                : $"{Resources.AutoSyncLastUpload} {_settingsService.LastSyncDate.ToLocalTime():g}";
        }
    }

    /// <summary>
    /// Hidden while a sync runs, so the button is not offered again during a run.
    /// </summary>
    public bool IsAutoSyncNowVisible => _settingsService.IsAutoSyncActive && !IsSyncing;

    private AsyncRelayCommand _autoSyncNowCommand;
    public AsyncRelayCommand AutoSyncNowCommand => _autoSyncNowCommand ??= new AsyncRelayCommand(async () =>
    {
        await _autoSyncService.ForceAutoSync();
        // Refreshes once the forced sync returns, in addition to any sync messages.
        UpdateSyncStatus();
    });

    private void UpdateSyncStatus()
    {
        // All five members depend on the settings and the sync state, so they are raised together
        // on the dispatcher.
        _dispatcherService.BeginInvoke(() =>
        {
            OnPropertyChanged(nameof(IsSyncing));
            OnPropertyChanged(nameof(SyncStatusText));
            OnPropertyChanged(nameof(SyncStatusColor));
            OnPropertyChanged(nameof(SyncDetailText));
            OnPropertyChanged(nameof(IsAutoSyncNowVisible));
        });
    }
    #endregion

    #region Navigation bar
    /// <summary>
    /// Can be null; each bar member below copes with that.
    /// </summary>
    private INavigationViewModel CurrentViewModel => _navigationService.CurrentViewModel;

    /// <summary>
    /// The current page's title; the app name on pages without one (home).
    /// </summary>
    public string Title => CurrentViewModel?.Title ?? _applicationInfoService.GetAppName();

    /// <summary>
    /// Subtitle and Initials are null when no page view model is current.
    /// </summary>
    public string Subtitle => CurrentViewModel?.Subtitle;

    public string Initials => CurrentViewModel?.Initials;

    /// <summary>
    /// An ImageSource that is already a Task&lt;object&gt; is passed through; any other value, null
    /// included, is wrapped in a finished task so the view can always await it.
    /// </summary>
    public Task<object> AvatarImage => CurrentViewModel?.ImageSource as Task<object> ?? Task.FromResult(CurrentViewModel?.ImageSource);

    public string NavigationBarColor => string.IsNullOrEmpty(CurrentViewModel?.Color) ? ColorConstants.AppBarBackground : CurrentViewModel.Color;

    /// <summary>
    /// The "more" menu of the current page, when it has one.
    /// </summary>
    public List<MenuItemViewModel> MenuItems => (CurrentViewModel as IHasMenuItems)?.GetMenuItems();

    /// <summary>
    /// The home page alone gives a count of 1, so back shows only once a page lies above it.
    /// </summary>
    public bool CanGoBack => _navigationService.NavigationStackCount > 1;

    /// <summary>
    /// The back button takes the place of the pane button on pages above home.
    /// </summary>
    public bool IsOverlayButtonVisible => !CanGoBack;

    public bool IsOverlayPinned => IsNavigationPanePinned;

    /// <summary>
    /// This and IsUserMenuVisible apply only to a StudentInCourseViewModel page, and only when that
    /// page allows the move up or the context switch.
    /// </summary>
    public bool IsCourseButtonVisible => CurrentViewModel is StudentInCourseViewModel studentInCourse && studentInCourse.CanNavigateUp();

    public bool IsUserMenuVisible => CurrentViewModel is StudentInCourseViewModel studentInCourse && studentInCourse.CanSwitchContext();

    /// <summary>
    /// Previous/next step through lessons, students and schedule weeks; those pages listen for
    /// Previous/NextItemMessage.
    /// </summary>
    public bool IsPreviousNextVisible =>
        _navigationService.IsCurrentPage("Views.LessonView")
        || (_navigationService.IsCurrentPage("Views.StudentView") && !_navigationService.IsCurrentPage("Views.EditStudentView"))
        || _navigationService.IsCurrentPage("Views.ScheduleView");

    private RelayCommand _toggleOverlayCommand;
    /// <summary>
    /// Opens or closes the pane whether or not it is pinned.
    /// </summary>
    public RelayCommand ToggleOverlayCommand => _toggleOverlayCommand ??= new RelayCommand(() => IsPaneOpen = !IsPaneOpen);

    private AsyncRelayCommand _goBackCommand;
    public AsyncRelayCommand GoBackCommand => _goBackCommand ??= new AsyncRelayCommand(() => _navigationService.GoBack());

    private RelayCommand _goToCourseCommand;
    public RelayCommand GoToCourseCommand => _goToCourseCommand ??= new RelayCommand(() =>
    {
        if (CurrentViewModel is StudentInCourseViewModel studentInCourse)
        {
            studentInCourse.NavigateUp();
        }
    });

    private RelayCommand<object> _showUserMenuCommand;
    /// <summary>
    /// The clicked element travels in ShowSwitchContextUiMessage to whoever shows the menu.
    /// </summary>
    public RelayCommand<object> ShowUserMenuCommand => _showUserMenuCommand ??= new RelayCommand<object>(button => Messenger.Send(new ShowSwitchContextUiMessage(button)));

    private RelayCommand _previousCommand;
    public RelayCommand PreviousCommand => _previousCommand ??= new RelayCommand(() => Step(new PreviousItemMessage()));

    private RelayCommand _nextCommand;
    public RelayCommand NextCommand => _nextCommand ??= new RelayCommand(() => Step(new NextItemMessage()));

    /// <summary>
    /// The page steps on the dispatcher; the bar reads the title of the item stepped to after it.
    /// </summary>
    private void Step<TMessage>(TMessage message) where TMessage : class
    {
        Messenger.Send(message);
        // An empty property name raises every member, so title, colour and buttons all follow the
        // new item.
        _dispatcherService.BeginInvoke(() => OnPropertyChanged(string.Empty));
    }

    /// <summary>
    /// Also called from the SelectStudentMessage handler with null arguments; neither is read.
    /// </summary>
    private void NavigationService_OnNavigation(object sender, NavigationEventArgs e)
    {
        // Every bar member follows the page on top.
        _dispatcherService.BeginInvoke(() => OnPropertyChanged(string.Empty));
    }
    #endregion

    #region Home: courses
    /// <summary>
    /// The courses of the home page, archived ones included.
    /// </summary>
    public ObservableCollection<CourseViewModel> Courses => _courses ??= _requestScopeFactory.CreateCourses(false, true);

    /// <summary>
    /// Reading it builds the course list when it is not cached.
    /// </summary>
    public bool HasCourses => Courses.Count > 0;

    private void ReloadCourses()
    {
        _dispatcherService.BeginInvoke(() =>
        {
            // Cleared inside the dispatcher call so the rebuild and its notifications run together
            // on that thread.
            _courses = null;
            OnPropertyChanged(nameof(Courses));
            OnPropertyChanged(nameof(HasCourses));
        });
    }

    /// <summary>
    /// Courses and students as stored now; every member is read again, so the bar shows an edited
    /// course's title and colour too.
    /// </summary>
    private void ReloadHome()
    {
        // Students reload in the background with forceReload, so a filled list is replaced;
        // courses are dropped and rebuilt when the empty-name notification makes bindings read
        // them again.
        _ = LoadStudents(true);
        _dispatcherService.BeginInvoke(() =>
        {
            _courses = null;
            OnPropertyChanged(string.Empty);
        });
    }

    private AsyncRelayCommand _addCourseCommand;
    public AsyncRelayCommand AddCourseCommand => _addCourseCommand ??= new AsyncRelayCommand(async () =>
    {
        var addCourse = _requestScopeFactory.CreateAddCourse();
        // The dialog's primary button runs the add-course view model's SaveCommand.
        await _contentDialogService.ShowAsync(addCourse, Resources.AddCourse, "AddCourseTemplate", Resources.Add,
            addCourse.SaveCommand, Resources.Cancel, null);
    });
    #endregion

    #region Home: students
    public bool ShowStudentsFilterOptions
    {
        get => _showStudentsFilterOptions;
        set => SetProperty(ref _showStudentsFilterOptions, value);
    }

    /// <summary>
    /// Only students in at least one course that is not archived.
    /// </summary>
    public bool SearchFilterForActiveStudents
    {
        get => _searchFilterForActiveStudents;
        set
        {
            // SetProperty returns true only on a change, so an equal value skips the filter.
            if (SetProperty(ref _searchFilterForActiveStudents, value))
            {
                UpdateVisibleStudents();
            }
        }
    }

    public string StudentQueryTextBox
    {
        get => _studentQueryTextBox;
        set
        {
            // Null becomes an empty string, which the filter treats as no query.
            if (SetProperty(ref _studentQueryTextBox, value ?? string.Empty))
            {
                UpdateVisibleStudents();
            }
        }
    }

    public ObservableCollection<StudentViewModel> Students => _students ??= new ObservableCollection<StudentViewModel>();

    /// <summary>
    /// Replaced, not edited, on every filter run; HasVisibleStudents counts the current instance.
    /// </summary>
    public ObservableCollection<StudentViewModel> VisibleStudents { get; private set; } = new();

    /// <summary>
    /// Raised together with VisibleStudents whenever the filter runs.
    /// </summary>
    public bool HasVisibleStudents => VisibleStudents.Count > 0;

    /// <summary>
    /// Reads all students, sorted as the settings say; without forceReload a loaded list is kept.
    /// </summary>
    public async Task LoadStudents(bool forceReload)
    {
        // An empty loaded list is read again even without forceReload.
        if (_students != null && _students.Count > 0 && !forceReload)
        {
            return;
        }

        // The gender strategy is kept as a number in the settings and cast to
        // GenderSortingStrategy.
        var comparer = new StudentViewModelComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst,
            (GenderSortingStrategy)_settingsService.GenderSortingStrategy);
        // Reading, wrapping and sorting run on a worker thread; only the swap below touches bound
        // collections.
        var students = await Task.Run(() => _dataService.GetStudents()
            .Select(student => _requestScopeFactory.CreateStudent(student))
            .OrderBy(student => student, comparer)
            .ToList());

        _dispatcherService.BeginInvoke(() =>
        {
            // A new collection replaces the old one, so Students is raised and the filter runs
            // over it.
            _students = new ObservableCollection<StudentViewModel>(students);
            OnPropertyChanged(nameof(Students));
            UpdateVisibleStudents();
            // The command's CanExecute only re-evaluates when told, and the selection now lives in
            // new view models.
            DeleteSelectedStudentsCommand.NotifyCanExecuteChanged();
        });
    }

    private void UpdateVisibleStudents()
    {
        IEnumerable<StudentViewModel> visible = Students;
        if (!string.IsNullOrWhiteSpace(_studentQueryTextBox))
        {
            // The query is trimmed and compared culture-aware, ignoring case, against the full
            // name or the student id; e.g. " 12 " matches the id "A123".
            var query = _studentQueryTextBox.Trim();
            visible = visible.Where(student => student.Student.FullName().Contains(query, StringComparison.CurrentCultureIgnoreCase)
                                               || (student.Student.studentId?.Contains(query, StringComparison.CurrentCultureIgnoreCase) ?? false));
        }
        if (_searchFilterForActiveStudents)
        {
            // This filter asks the data service once per student on each run.
            visible = visible.Where(student => _dataService.GetCourses(student.Student, false, false).Any());
        }

        // Without a query or the active filter, this copies Students in its sorted order.
        VisibleStudents = new ObservableCollection<StudentViewModel>(visible);
        OnPropertyChanged(nameof(VisibleStudents));
        OnPropertyChanged(nameof(HasVisibleStudents));
    }

    private AsyncRelayCommand _addStudentCommand;
    public AsyncRelayCommand AddStudentCommand => _addStudentCommand ??= new AsyncRelayCommand(async () =>
    {
        // Passes no course; the list is reloaded once the dialog flow ends.
        await Commands.AddStudentCommandExecute(_requestScopeFactory.CreateAddStudentToCourse(null), _contentDialogService, _platformService, _flyoutService);
        await LoadStudents(true);
    });

    private RelayCommand _importCommand;
    /// <summary>
    /// A fresh import settings view model is created and its ImportCommand run at once.
    /// </summary>
    public RelayCommand ImportCommand => _importCommand ??= new RelayCommand(() => _requestScopeFactory.CreateImportStudentsSettings().ImportCommand.Execute(null));

    private AsyncRelayCommand _deleteSelectedStudentsCommand;
    /// <summary>
    /// Any ticked student enables it; the state refreshes only when NotifyCanExecuteChanged is
    /// called.
    /// </summary>
    public AsyncRelayCommand DeleteSelectedStudentsCommand => _deleteSelectedStudentsCommand ??=
        new AsyncRelayCommand(DeleteSelectedStudents, () => Students.Any(student => student.IsSelected));

    private async Task DeleteSelectedStudents()
    {
        // Ids are taken before the dialog, and their count fills the confirmation text.
        var selected = Students.Where(student => student.IsSelected).Select(student => student.Student.id).ToList();
        // Only the primary button deletes; any other result leaves everything as it was.
        if (await _contentDialogService.ShowConfirmationDialog(Resources.DeleteStudentsHeader,
                string.Format(Resources.DeleteStudentsMessage, selected.Count), Resources.Delete, Resources.Cancel) == DialogResult.Primary)
        {
            // The command service deletes by id; students and then courses are read again.
            await _commandService.DeleteStudents(selected);
            await LoadStudents(true);
            // Courses are rebuilt too, since their view models were built before the deletion.
            ReloadCourses();
        }
    }
    #endregion

    #region Start-up
    /// <summary>
    /// Shows the update history once per new version.
    /// </summary>
    public async void CheckForUpdateHistory()
    {
        var version = _applicationInfoService.GetApplicationVersion();
        // The flag stops a repeat within this run, the stored version a repeat in later runs.
        if (_isUpdateHistoryShown || _settingsService.SeenUpdateHistoryVersion == version)
        {
            return;
        }

        _isUpdateHistoryShown = true;
        // Stored before the dialog opens, so a dialog closed in any way counts as seen.
        _settingsService.SeenUpdateHistoryVersion = version;
        await ShowUpdateHistory();
    }

    /// <summary>
    /// Toasts for birthdays around this week and for students who were absent or late without
    /// excuse or came without homework or material, each as switched on in the notification
    /// settings.
    /// </summary>
    public async void CheckForStartupNotifications()
    {
        // Collected on a worker thread; the toasts are shown on the dispatcher, one per entry.
        var notifications = await Task.Run(CollectStartupNotifications);
        _dispatcherService.BeginInvoke(() =>
        {
            foreach (var (caption, text) in notifications)
            {
                // Every entry is shown as a long toast.
                _toastService.Show(caption, text, ToastDuration.Long);
            }
        });
    }

    /// <summary>
    /// The options promise a notice from the third absence, lateness or missing homework or material on.
    /// </summary>
    private const int NoticeFrom = 3;

    private List<(string Caption, string Text)> CollectStartupNotifications()
    {
        // Each birthday becomes its own entry; all student notices become one entry at the end.
        var notifications = new List<(string, string)>();

        if (_settingsService.ShowBirthdayNotifications)
        {
            // Sorted by birthday so the toasts come in date order.
            foreach (var birthday in _dataService.GetStudentsWithBirthdays1Week().OrderBy(birthday => birthday.Birthday))
            {
                var format = birthday.Type switch
                {
                    BirthdayType.Today => Resources.NotificationBirthdayToday,
                    BirthdayType.ThisWeek => Resources.NotificationBirthdayThisWeek,
                    BirthdayType.NextWeek => Resources.NotificationBirthdayNextWeek,
                    BirthdayType.LastWeek => Resources.NotificationBirthdayLastWeek,
                    _ => null
                };
                // Birthday types outside the four above give no format and so no toast.
                if (format != null)
                {
                    notifications.Add((Resources.NotificationCatgegoryBirthdays,
                        string.Format(format, birthday.Student.FullName(), birthday.Birthday.ToString("d"))));
                }
            }
        }

        var studentLines = new List<string>();
        if (_settingsService.CheckForUnexcusedAbsence || _settingsService.CheckForUnexcusedLateness)
        {
            foreach (var courseAttendances in _dataService.GetNotableStateAttendances().GroupBy(attendance => attendance.courseId))
            {
                // Attendances are grouped by course id first, so each course is looked up once.
                var course = _dataService.GetCourse(courseAttendances.Key);
                // Notices for a missing or hidden course are skipped.
                if (course == null || course.isHidden)
                {
                    continue;
                }
                // Students and attendances of this course are grouped by student id, so one
                // student gets at most one absence line and one lateness line per course.
                foreach (var studentAttendances in _dataService.GetStudentsAndAttendances(course, courseAttendances.ToList()).GroupBy(aggregate => aggregate.Student.id))
                {
                    var student = studentAttendances.First().Student;
                    // Counts are per student within one course, e.g. three unexcused absences give
                    // a notice with 3, two give none.
                    var absent = studentAttendances.Count(aggregate => aggregate.Attendance.attendancestatusFK == "unexcused_absent");
                    var late = studentAttendances.Count(aggregate => aggregate.Attendance.attendancestatusFK == "late");
                    // Each check applies only when its own setting is on, e.g. lateness counts are
                    // ignored when CheckForUnexcusedLateness is off, even if absences are checked.
                    if (_settingsService.CheckForUnexcusedAbsence && absent >= NoticeFrom)
                    {
                        studentLines.Add(string.Format(Resources.NotificationUnexcusedAbsence, student.FullName(), absent, course.title));
                    }
                    if (_settingsService.CheckForUnexcusedLateness && late >= NoticeFrom)
                    {
                        studentLines.Add(string.Format(Resources.NotificationUnexcusedLateness, student.FullName(), late, course.title));
                    }
                }
            }
        }

        if (_settingsService.CheckForNoHomework || _settingsService.CheckForNoMaterial)
        {
            // Homework and material are read from all attendances, grouped by course membership
            // rather than by course.
            var attendances = _dataService.GetAttendances().Where(attendance => attendance.homeworkMissing || attendance.materialsMissing);
            foreach (var membershipAttendances in attendances.GroupBy(attendance => attendance.coursemembershipFK))
            {
                var membership = _dataService.GetCourseMembership(membershipAttendances.Key);
                // A missing membership leaves course null, so the group is skipped.
                var course = membership == null ? null : _dataService.GetCourse(membership.courseFK);
                if (course == null || course.isHidden)
                {
                    continue;
                }
                var student = _dataService.GetStudent(membership);
                var noHomework = membershipAttendances.Count(attendance => attendance.homeworkMissing);
                var noMaterial = membershipAttendances.Count(attendance => attendance.materialsMissing);
                // E.g. a student with three missing homework and two missing materials in one
                // course gets only the homework line.
                if (_settingsService.CheckForNoHomework && noHomework >= NoticeFrom)
                {
                    studentLines.Add(string.Format(Resources.NotificationNoHomework, student.FullName(), noHomework, course.title));
                }
                if (_settingsService.CheckForNoMaterial && noMaterial >= NoticeFrom)
                {
                    studentLines.Add(string.Format(Resources.NotificationNoMaterial, student.FullName(), noMaterial, course.title));
                }
            }
        }

        // One toast for all student notices, so a long list does not flood the screen.
        if (studentLines.Count > 0)
        {
            // The lines are joined with the platform's line break.
            notifications.Add((Resources.NotificationCatgegoryStudent, string.Join(Environment.NewLine, studentLines)));
        }

        return notifications;
    }
    #endregion
}
