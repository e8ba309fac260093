/*
 * Provides the shared display values and menu commands of one course for subclasses. Init sets the
 * course and drops the cached students and lessons. Most values accept a null course, so an entry
 * without a course can still bind. Students are built from the data service on first read. Lessons
 * load only through LoadAgendaAppointments, which GetNearestAgendaAppointment and the Excel export
 * await before using them. Commands that change the course either reload it or send messenger
 * messages so other views follow.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One course as shown in tiles, lists and pickers, with the commands of its menu (show, archive,
/// delete, add students) and its lessons and students, loaded on first read.
/// </summary>
public abstract class CourseViewModelBase : ObservableRecipient, INavigationViewModel
{
    /// <summary>
    /// Null for an entry without a course; the ?. reads and null checks below guard against that.
    /// </summary>
    private Course _course;
    /// <summary>
    /// Cache behind Students. Init and Reload clear it, so the next read queries the data service
    /// again.
    /// </summary>
    private List<StudentInCourseViewModel> _students;
    /// <summary>
    /// Stays null until LoadAgendaAppointments has run. This lets HasAgenda and
    /// GetNearestAgendaAppointment tell "not loaded yet" apart from "no lessons".
    /// </summary>
    private List<AppointmentViewModel> _agendaAppointments;
    private bool _deleteStudents;

    protected CourseViewModelBase(IDataService dataService, INavigationService navigationService, IDispatcherService dispatcherService,
        ITeacherStudioSettingsService settingsService, ILauncherService launcherService, IStorageService storageService,
        IContentDialogService contentDialogService,
        IFlyoutService flyoutService, IPlatformService platformService, ITileService tileService, IExcelService excelService, IEmailService emailService,
        IMessageBoxService messageBoxService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService, IAssetsService assetsService)
    {
        DataService = dataService;
        NavigationService = navigationService;
        DispatcherService = dispatcherService;
        SettingsService = settingsService;
        LauncherService = launcherService;
        StorageService = storageService;
        ContentDialogService = contentDialogService;
        FlyoutService = flyoutService;
        PlatformService = platformService;
        TileService = tileService;
        ExcelService = excelService;
        EmailService = emailService;
        MessageBoxService = messageBoxService;
        RequestScopeFactory = requestScopeFactory;
        CommandService = commandService;
        AssetsService = assetsService;
    }

    #region Services
    protected IDataService DataService { get; }
    protected INavigationService NavigationService { get; }
    protected IDispatcherService DispatcherService { get; }
    protected ITeacherStudioSettingsService SettingsService { get; }
    protected ILauncherService LauncherService { get; }
    protected IStorageService StorageService { get; }
    protected IContentDialogService ContentDialogService { get; }
    protected IFlyoutService FlyoutService { get; }
    protected IPlatformService PlatformService { get; }
    protected ITileService TileService { get; }
    protected IExcelService ExcelService { get; }
    protected IEmailService EmailService { get; }
    protected IMessageBoxService MessageBoxService { get; }
    protected IRequestScopeFactory RequestScopeFactory { get; }
    protected ICommandService CommandService { get; }
    protected IAssetsService AssetsService { get; }
    #endregion

    /// <summary>
    /// Both caches are cleared so that a second Init with another course does not keep showing the
    /// previous course's students or lessons. No change notifications are raised here.
    /// </summary>
    public void Init(Course course)
    {
        _course = course;
        _students = null;
        _agendaAppointments = null;
    }

    #region Properties
    public Course Course => _course;

    /// <summary>
    /// The ?. reads here and below let an entry without a course bind title, id and colour as null
    /// instead of throwing.
    /// </summary>
    public string Title => _course?.title;

    /// <summary>
    /// The name shown in tiles and pickers; a selection placeholder shows its own text instead.
    /// </summary>
    public virtual string DisplayTitle => Title;

    public string Name => DisplayTitle;

    /// <summary>
    /// The course's own id (e.g. "10b"), shown under the name.
    /// </summary>
    public string Description => _course?.courseId;

    public string Color => _course?.courseColor;

    public string Subtitle => Description;

    public string Initials => null;

    public object ImageSource => null;

    /// <summary>
    /// The number of students, e.g. "24"; empty for a placeholder without a course.
    /// </summary>
    public string Info => _course == null ? string.Empty : Students.Count.ToString();

    public bool IsVisible => _course != null;

    /// <summary>
    /// Archived courses are shown faded.
    /// </summary>
    public double Opacity => _course != null && _course.isHidden ? 0.5 : 1.0;

    /// <summary>
    /// For example, an archived course offers the unhide text, while any other course, or no
    /// course, offers the hide text.
    /// </summary>
    public string ShowHideText => _course != null && _course.isHidden ? Resources.UnhideCourse : Resources.HideCourse;

    public string Message => string.Format(Resources.DeleteCourseMessage, Title);

    /// <summary>
    /// Set in the delete dialog: also deletes the students of the course.
    /// </summary>
    public bool DeleteStudents
    {
        get => _deleteStudents;
        set => SetProperty(ref _deleteStudents, value);
    }

    /// <summary>
    /// Queries the data service on each read. True when the course has at least one grading
    /// criteria.
    /// </summary>
    public bool HasGradeTree => _course != null && DataService.GetGradingCriterias(_course).Any();

    /// <summary>
    /// An entry without a course gets an empty list. Because the list is cached, students added
    /// later only appear after Reload or Init clears it.
    /// </summary>
    public List<StudentInCourseViewModel> Students =>
        _students ??= _course == null
            ? new List<StudentInCourseViewModel>()
            : DataService.GetStudents(_course).Select(student => RequestScopeFactory.CreateStudentInCourse(student, _course)).ToList();

    public bool HasStudents => Students.Count > 0;

    /// <summary>
    /// The lessons of the course in date order; null until LoadAgendaAppointments has run.
    /// </summary>
    public List<AppointmentViewModel> AgendaAppointments => _agendaAppointments;

    public bool HasAgenda => _agendaAppointments != null && _agendaAppointments.Count > 0;
    #endregion

    #region Methods
    public async Task LoadAgendaAppointments()
    {
        if (_course == null)
        {
            _agendaAppointments = new List<AppointmentViewModel>();
        }
        else
        {
            // The course is copied into a local so the background query keeps using the course it
            // started with, even if _course is replaced while it runs.
            var course = _course;
            // The query and the view model creation run on a pool thread. Lessons are sorted by
            // first day, then start time; for example, two lessons on the same day at 8:00 and
            // 9:45 keep that order.
            _agendaAppointments = await Task.Run(() => DataService.GetAppointments(course, true)
                .OrderBy(appointment => appointment.firstDay)
                .ThenBy(appointment => appointment.startTime)
                .Select(appointment => RequestScopeFactory.CreateAppointment(course, appointment))
                .ToList());
        }

        // Raised through the dispatcher so bound views are notified on its thread whatever thread
        // this method resumes on. BeginInvoke does not wait for the notifications.
        DispatcherService.BeginInvoke(() =>
        {
            OnPropertyChanged(nameof(AgendaAppointments));
            OnPropertyChanged(nameof(HasAgenda));
        });
    }

    /// <summary>
    /// The first lesson from today on, else the last one before today; null when there are none.
    /// </summary>
    public async Task<AppointmentViewModel> GetNearestAgendaAppointment()
    {
        // Loading only when the list is null means a course already known to have no lessons is
        // not queried again.
        if (_agendaAppointments == null)
        {
            await LoadAgendaAppointments();
        }

        var today = DateTime.Today;
        // Only the date part of firstDay is compared. For example, with lessons on Monday and
        // Thursday and today being Wednesday, Thursday's lesson is returned. On Friday no lesson
        // lies ahead, so Thursday's, the last one, is returned.
        return _agendaAppointments.FirstOrDefault(appointment => appointment.Appointment.firstDay.Date >= today)
               ?? _agendaAppointments.LastOrDefault();
    }

    /// <summary>
    /// Reloads the course and its students after a change made elsewhere.
    /// </summary>
    protected virtual void Reload()
    {
        if (_course != null)
        {
            // Keeps the old course object when the data service finds no course with this id.
            _course = DataService.GetCourse(_course.id) ?? _course;
        }
        _students = null;
        // An empty property name signals that every property may have changed, so bindings reread
        // all values, including Students and Info.
        OnPropertyChanged(string.Empty);
    }
    #endregion

    #region Commands
    private RelayCommand _showCommand;
    public RelayCommand ShowCommand => _showCommand ??= new RelayCommand(ShowCommandExecute);

    private void ShowCommandExecute()
    {
        NavigationService.NavigateToCourse(_course);
    }

    private RelayCommand _showHideCommand;
    public RelayCommand ShowHideCommand => _showHideCommand ??= new RelayCommand(ShowHideCommandExecute);

    private async void ShowHideCommandExecute()
    {
        // The show or hide call returns the updated course, which replaces the stored one before
        // the notifications below.
        _course = _course.isHidden
            ? await CommandService.ShowCourse(_course.id)
            : await CommandService.HideCourse(_course.id);
        OnPropertyChanged(nameof(Course));
        OnPropertyChanged(nameof(ShowHideText));
        OnPropertyChanged(nameof(Opacity));
        Messenger.Send(new ShowHideCourseMessage());
    }

    private RelayCommand _showDeleteFlyoutCommand;
    public RelayCommand ShowDeleteFlyoutCommand => _showDeleteFlyoutCommand ??= new RelayCommand(ShowDeleteFlyoutCommandExecute);

    private async void ShowDeleteFlyoutCommandExecute()
    {
        // Cleared before each dialog so an earlier choice is not reused. The dialog uses this view
        // model as its content and runs DeleteCommand on its primary button.
        DeleteStudents = false;
        await ContentDialogService.ShowAsync(this, Resources.DeleteCourseHeader, "DeleteCourseTemplate",
            Resources.Delete, DeleteCommand, Resources.Cancel, null);
    }

    private AsyncRelayCommand _deleteCommand;
    public AsyncRelayCommand DeleteCommand => _deleteCommand ??= new AsyncRelayCommand(DeleteCommandExecute);

    private async Task DeleteCommandExecute()
    {
        // DeleteStudents carries the choice made in the dialog about also deleting the course's
        // students.
        await CommandService.DeleteCourse(_course.id, DeleteStudents);
        Messenger.Send(new CourseChangedMessage(_course));
        // Pages of the deleted course can't be shown any more.
        NavigationService.NavigateTo("Views.HomeView");
    }

    private RelayCommand _addStudentCommand;
    public RelayCommand AddStudentCommand => _addStudentCommand ??= new RelayCommand(AddStudentCommandExecute);

    private async void AddStudentCommandExecute()
    {
        await Commands.AddStudentCommandExecute(RequestScopeFactory.CreateAddStudentToCourse(_course), ContentDialogService, PlatformService, FlyoutService);
        // Reload runs after the dialog has finished, so a newly added student appears in Students
        // and Info.
        Reload();
    }

    private RelayCommand _showImportStudentDialogCommand;
    public RelayCommand ShowImportStudentDialogCommand => _showImportStudentDialogCommand ??= new RelayCommand(ShowImportStudentDialogCommandExecute);

    private async void ShowImportStudentDialogCommandExecute()
    {
        var studentsPicker = RequestScopeFactory.CreateStudentsPicker();
        // The picker is told which course the chosen students go into before its dialog opens.
        studentsPicker.TargetCourse = _course;
        await ContentDialogService.ShowAsync(studentsPicker, Resources.AddExistingStudent, "StudentsPickerTemplate",
            Resources.Add, studentsPicker.SaveCommand, Resources.Cancel, null);
        Reload();
    }

    private RelayCommand<object> _chooseTermCommand;
    /// <summary>
    /// The command parameter is ignored by both the can-execute check and the execute method.
    /// </summary>
    public RelayCommand<object> ChooseTermCommand => _chooseTermCommand ??= new RelayCommand<object>(ChooseTermCommandExecute, CanChooseTermCommand);

    /// <summary>
    /// Only a course with more than one term has a term to switch to.
    /// </summary>
    private bool CanChooseTermCommand(object frameworkElement)
    {
        // Counts terms on each can-execute check. For example, a course with one term disables
        // both the choose-term and delete-term commands.
        return _course != null && DataService.GetTerms(_course).Count > 1;
    }

    private async void ChooseTermCommandExecute(object frameworkElement)
    {
        var viewModel = RequestScopeFactory.CreateChooseTerm(_course);
        await ContentDialogService.ShowAsync(viewModel, Resources.ChooseTerm, "ChooseTermTemplate", Resources.Choose,
            viewModel.ConfirmCommand, Resources.Cancel, null);
    }

    private RelayCommand _continueCourseCommand;
    public RelayCommand ContinueCourseCommand => _continueCourseCommand ??= new RelayCommand(ContinueCourseCommandExecute);

    private async void ContinueCourseCommandExecute()
    {
        var viewModel = RequestScopeFactory.CreateContinueCourse(_course);
        await ContentDialogService.ShowAsync(viewModel, Resources.ContinueCourse, "ContinueCourseTemplate",
            Resources.ContinueCourseButtonCommand, viewModel.ConfirmCommand, Resources.Cancel, null);
    }

    private RelayCommand _deleteTermCommand;
    public RelayCommand DeleteTermCommand => _deleteTermCommand ??= new RelayCommand(DeleteTermCommandExecute, () => CanChooseTermCommand(null));

    /// <summary>
    /// After the term is deleted the course shows the term before it (or else the one after it).
    /// </summary>
    private async void DeleteTermCommandExecute()
    {
        var terms = DataService.GetTerms(_course);
        var index = terms.ToList().FindIndex(term => term.id == _course.id);
        // The neighbour term is picked before the dialog opens. For example, with terms A, B and C
        // and the course at B (index 1), A is picked; with the course at A (index 0), B is picked.
        var otherTerm = index > 0 ? terms[index - 1] : terms[index + 1];

        if (await ContentDialogService.ShowAsync(RequestScopeFactory.CreateDeleteTerm(_course)) == DialogResult.Primary)
        {
            // Both messages name the neighbour term. Nothing is sent when the dialog returns any
            // other result.
            Messenger.Send(new SelectCourseTermMessage(_course, otherTerm));
            Messenger.Send(new CourseChangedMessage(otherTerm));
        }
    }

    private RelayCommand _exportToExcelCommand;
    public RelayCommand ExportToExcelCommand => _exportToExcelCommand ??= new RelayCommand(ExportToExcelCommandExecute);

    /// <summary>
    /// The export reads the lessons of the course, so they are loaded first. The dialog stays open
    /// while the export runs and closes itself when it is done.
    /// </summary>
    private async void ExportToExcelCommandExecute()
    {
        await LoadAgendaAppointments();
        var viewModel = RequestScopeFactory.CreateExportToExcel(this);
        // Unlike the other dialogs here, which pass null, the cancel button gets its own command
        // from the export view model.
        await ContentDialogService.ShowAsync(viewModel, Resources.ExportToExcel, "ExportCourseToExcelTemplate",
            Resources.Export, viewModel.ConfirmExportToExcelCommand, Resources.Cancel, viewModel.CancelCommand,
            stayOpenOnPrimaryCommand: true);
    }

    private AsyncRelayCommand _sendMailCommand;
    public AsyncRelayCommand SendMailCommand => _sendMailCommand ??= new AsyncRelayCommand(SendMailCommandExecute);

    /// <summary>
    /// Opens the mail program with every e-mail address of the course's students in bcc.
    /// </summary>
    private async Task SendMailCommandExecute()
    {
        // Each student may contribute several addresses. Blank ones are dropped, so a course whose
        // students have only empty contacts counts as having no addresses.
        var addresses = Students
            .SelectMany(student => DataService.GetEmailContacts(student.Student))
            .Select(contact => contact.contactContent)
            .Where(address => !string.IsNullOrWhiteSpace(address))
            .ToArray();

        // When no address is left, a message box is shown and the mail program is not opened.
        if (addresses.Length == 0)
        {
            await MessageBoxService.ShowAsync(Resources.NoStudentsWithEmailAddresses, Resources.SendMailToCourse);
            return;
        }

        await EmailService.Send(addresses);
    }
    #endregion

    public override string ToString() => DisplayTitle;
}
