/*
 * Drives a course's page within the shared course logic of CourseViewModelBase. The constructor
 * subscribes to the messenger so that grading-system edits and course resets reach this instance.
 * Menu lists for the course tile, the add-student button and the page menu are built from commands
 * that are mostly created lazily and then cached. Stepping to the next or previous student looks
 * the current one up in Students by id and sends a SelectStudentMessage. The edit command opens a
 * course-edit dialog whose view model comes from RequestScopeFactory.
 */
using Avalonia.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ViewModels;

namespace DrateTo.TeacherStudio.ViewModels;

public class CourseViewModel : CourseViewModelBase, IHasMenuItems
{
    public CourseViewModel(IDataService dataService, INavigationService navigationService, IDispatcherService dispatcherService,
        ITeacherStudioSettingsService settingsService, ILauncherService launcherService, IStorageService storageService, 
        IContentDialogService contentDialogService,
		IFlyoutService flyoutService, IPlatformService platformService, ITileService tileService, IExcelService excelService,  IEmailService emailService,
		IMessageBoxService messageBoxService,
		IRequestScopeFactory requestScopeFactory, ICommandService commandService, IAssetsService assetsService)
        : base(dataService, navigationService, dispatcherService, settingsService, launcherService, storageService, contentDialogService, flyoutService, platformService, tileService,
            excelService, emailService, messageBoxService, requestScopeFactory, commandService, assetsService)
    {
        // Only messages sent with the token "EditGradingSystem" and carrying an
        // EditFinalScoreViewModel reach this handler; any other token passes it by.
        Messenger.Register<CourseViewModel, EditFinalScoreViewModel, string>(this, "EditGradingSystem", (r, m) => EditGradingSystemMessageReceived(m));
        // An edited course: the page of it and the bar over it show the saved title and colour.
        Messenger.Register<CourseViewModel, ResetCourseMessage>(this, (r, m) =>
        {
            // Ids are compared rather than references, so a different instance of the same course
            // still matches. While Course is null the left side never equals null-propagated right
            // unless the message id is null, so resets for other courses are ignored.
            if (m.Course.id == r.Course?.id)
            {
                r.Init(m.Course);
            }
        });
    }

    /// <summary>
    /// Filled on first read and kept for the life of the instance, so both entries hold the
    /// commands that existed at that moment.
    /// </summary>
    private List<MenuItemViewModel> _addMenuItems;
    public List<MenuItemViewModel> AddStudentMenuItems => _addMenuItems ??=  new List<MenuItemViewModel>()
    {
        new MenuItemViewModel(Resources.AddStudentHeader, AddStudentCommand), 
        new MenuItemViewModel(Resources.AddExistingStudent, ShowImportStudentDialogCommand)
    };

    /// <summary>
    /// Built anew on every read, so the show/hide entry picks up the current ShowHideText each time
    /// the menu is requested.
    /// </summary>
    public List<MenuItemViewModel> MenuItems => new List<MenuItemViewModel>()
    {
        new MenuItemViewModel(Resources.Show, ShowCommand), 
        new MenuItemSeparatorViewModel(),
        new MenuItemViewModel(Resources.Edit, EditCourseCommand), 
        new MenuItemViewModel(ShowHideText, ShowHideCommand), 
        new MenuItemSeparatorViewModel(),
        new MenuItemViewModel(Resources.Delete, ShowDeleteFlyoutCommand),
    };

    /// <summary>
    /// The menu of the course page: the tile's entries and the course's export, mail and term
    /// entries; switching and deleting terms need a second term.
    /// </summary>
    public List<MenuItemViewModel> GetMenuItems()
    {
        var menuItems = new List<MenuItemViewModel>()
        {
            new MenuItemViewModel(Resources.Edit, EditCourseCommand),
            new MenuItemViewModel(ShowHideText, ShowHideCommand),
            new MenuItemSeparatorViewModel(),
            new MenuItemViewModel(Resources.ExportToExcel, ExportToExcelCommand),
            new MenuItemViewModel(Resources.SendMailToCourse, SendMailCommand),
            new MenuItemSeparatorViewModel(),
            new MenuItemViewModel(Resources.ContinueCourse, ContinueCourseCommand),
        };
        // Checked once while the list is built; a later change in the number of terms shows up
        // only the next time GetMenuItems is called.
        if (ChooseTermCommand.CanExecute(null))
        {
            menuItems.Add(new MenuItemViewModel(Resources.ChooseTerm, ChooseTermCommand));
            menuItems.Add(new MenuItemViewModel(Resources.DeleteTerm, DeleteTermCommand));
        }
        menuItems.Add(new MenuItemSeparatorViewModel());
        menuItems.Add(new MenuItemViewModel(Resources.Delete, ShowDeleteFlyoutCommand));
        return menuItems;
    }

    /// <summary>
    /// Each read creates a fresh grading-tree editor, passing true as the second argument exactly
    /// when the course has no grade tree yet.
    /// </summary>
    public GradingTreeViewModel EditGradingTree => RequestScopeFactory.CreateGradingTreeEdit(Course, !HasGradeTree, GradingMode.Tree, null, null);

    private StudentsPerformanceViewModel _studentsPerformance;
    /// <summary>
    /// Cached so that Reload refreshes the same instance the Students tab is bound to.
    /// </summary>
    public StudentsPerformanceViewModel StudentsPerformance => _studentsPerformance ??= RequestScopeFactory.CreateStudentsPerformance(Course);

    /// <summary>
    /// The Students tab shows StudentsPerformance, so its rows are rebuilt too.
    /// </summary>
    protected override async void Reload()
    {
        // The base reload runs first; the student rows are then reloaded with the argument true,
        // and the awaited work finishes after the caller has already returned.
        base.Reload();
        await StudentsPerformance.LoadStudents(true);
    }

    private RelayCommand<StudentViewModel> _showNextStudentCommand;
    public RelayCommand<StudentViewModel> ShowNextStudentCommand => _showNextStudentCommand ??= new RelayCommand<StudentViewModel>(ShowNextStudentCommandExecute, CanShowNextStudentCommand);

    public bool CanShowNextStudentCommand(StudentViewModel student)
    {
        if (student == null)
        {
            return false;
        }
        
        var students = Students;
        // With three students, index 1 gives 1 < 2 and enables the step, while index 2 gives 2 < 2
        // and disables it. A student missing from the list yields -1, which still counts as having
        // a next one.
        return students.FindIndex(student_ => student_.Student.id == student.Student.id) < students.Count - 1;
    }

    private void ShowNextStudentCommandExecute(StudentViewModel student)
    {
        var students = Students;
        // For a missing student -1 becomes 0 after the increment, so the first student is
        // selected.
        var currentIndex = students.FindIndex(student_ => student_.Student.id == student.Student.id);
        currentIndex++;
        var previousStudent = students.ElementAt(currentIndex);
        // Unlike SwitchStudentCommand, this message is sent without the course.
        Messenger.Send<SelectStudentMessage>(new SelectStudentMessage(previousStudent.Student));
    }

    private RelayCommand<StudentViewModel> _showPreviousStudentCommand;
    public RelayCommand<StudentViewModel> ShowPreviousStudentCommand => _showPreviousStudentCommand ??= new RelayCommand<StudentViewModel>(ShowPreviousStudentCommandExecute, CanShowPreviousStudentCommand);

    public bool CanShowPreviousStudentCommand(StudentViewModel student)
    {
        if (student == null)
        {
            return false;
        }
        
        var students = Students;
        // Index 0 or a missing student (-1) disables the step back.
        return students.FindIndex(student_ => student_.Student.id == student.Student.id) > 0;
    }
    private void ShowPreviousStudentCommandExecute(StudentViewModel student)
    {
        var students = Students;
        var currentIndex = students.FindIndex(student_ => student_.Student.id == student.Student.id);
        // Reached only when CanShowPreviousStudentCommand allowed it, so the index stays at 0 or
        // above.
        currentIndex--;
        var previousStudent = students.ElementAt(currentIndex);
        Messenger.Send<SelectStudentMessage>(new SelectStudentMessage(previousStudent.Student));
    }

    private RelayCommand<StudentViewModel> _switchStudentCommand;
    /// <summary>
    /// Without a can-execute check the command is always enabled. It reads student.Student, so it
    /// relies on a non-null parameter.
    /// </summary>
    public RelayCommand<StudentViewModel> SwitchStudentCommand => _switchStudentCommand ??= new RelayCommand<StudentViewModel>(SwitchStudentCommandExecute);

    private void SwitchStudentCommandExecute(StudentViewModel student)
    {
        // The course is sent along with the student, which the next and previous steps do not do.
        Messenger.Send<SelectStudentMessage>(new SelectStudentMessage(student.Student, Course));
    }

    private RelayCommand<object> _editCourseCommand;
    public RelayCommand<object> EditCourseCommand => _editCourseCommand ??= new RelayCommand<object>(EditCourseCommandExecute);

    private AsyncRelayCommand _addLessonCommand;
    /// <summary>
    /// Opens the add-lesson dialog for this course, starting at today's date.
    /// </summary>
    public AsyncRelayCommand AddLessonCommand => _addLessonCommand ??= new AsyncRelayCommand(() =>
        Commands.AddLessonCommand(RequestScopeFactory, ContentDialogService, DateTime.Today, Course));

    /// <summary>
    /// A new grading-keys view model is created on every read of this property.
    /// </summary>
    public GradingKeysViewModel GradingKeys => RequestScopeFactory.CreateGradingKeys(Course);
    /// <summary>
    /// Likewise created anew on each read.
    /// </summary>
    private EditReusableRemarksViewModel EditReusableRemarks => RequestScopeFactory.CreateEditReusableRemarks();
    
    private async Task ShowEditCourseDialog()
    {
        var viewModel = RequestScopeFactory.CreateCourseEdit(Course);
        // The dialog offers the edit view model's SaveCommand as its save action and no command
        // for cancel.
        var result = await ContentDialogService.ShowAsync(viewModel,
            Resources.EditCourse,
            "EditCourseTemplate",
            Resources.Save,
            viewModel.SaveCommand,
            Resources.Cancel,
            null);
    }

    /// <summary>
    /// Declared async void because the RelayCommand needs a synchronous delegate; the dialog is
    /// awaited inside it.
    /// </summary>
    private async void EditCourseCommandExecute(object frameworkElement)
    {
        await ShowEditCourseDialog();
    }

    private void EditGradingSystemMessageReceived(EditFinalScoreViewModel msg)
    {
        // Raising the change makes bindings read EditGradingTree again, which builds a new editor
        // from the course's current state.
        OnPropertyChanged(nameof(EditGradingTree));
    }
}
