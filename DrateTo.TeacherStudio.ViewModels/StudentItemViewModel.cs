/*
 * Presents one student of a course list. It wraps the StudentCourseAggregate passed to Init,
 * formats the names according to settings, creates a StudentAvatarViewModel through the request
 * scope factory on first use, and exposes a delete action. Callers keep it current through
 * UpdateDisplayName and UpdateImage. A confirmed delete sends a ReloadStudentMasterDetailMessage
 * through the messenger.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;
using static DrateTo.TeacherStudio.Localization.Resources;

namespace DrateTo.TeacherStudio.ViewModels;
public class StudentItemViewModel : ObservableRecipient
{
    readonly ITeacherStudioSettingsService _settingsService;
    readonly IRequestScopeFactory _requestScopeFactory;
    readonly IContentDialogService _contentDialogService;
    readonly IDataService _dataService;
    readonly ICommandService _commandService;

    StudentCourseAggregate? _studentCourse;
    StudentAvatarViewModel? _studentAvatar;

    ObservableCollection<MenuItemViewModel>? _menuItems;

    RelayCommand? _deleteStudentCommand;

    public StudentItemViewModel(ITeacherStudioSettingsService settingsService, 
                                IRequestScopeFactory requestScopeFactory, 
                                IContentDialogService contentDialogService, 
                                IDataService dataService,
                                ICommandService commandService)
    {
        _settingsService = settingsService;
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
        _dataService = dataService;
        _commandService = commandService;
    }

    public void Init(StudentCourseAggregate studentCourse)
    {
        _studentCourse = studentCourse ?? throw new ArgumentNullException(nameof(studentCourse));
    }

    public StudentCourseAggregate StudentCourse => _studentCourse!;
    public Student Student => _studentCourse!.Student!;

    /// <summary>
    /// With ShowStudentsLastNameFirst on, the two properties swap: for first name A and last name
    /// B, FirstName yields B and LastName yields A.
    /// </summary>
    public string FirstName => _settingsService.ShowStudentsLastNameFirst ? Student!.lastName! : Student!.firstName!;

    public string LastName => _settingsService.ShowStudentsLastNameFirst ? Student!.firstName! : Student!.lastName!;
    public string DisplayName => StudentViewModelHelper.GetDisplayName(Student!, _settingsService);

    public string Initials => Student.Initials();

    /// <summary>
    /// The titles of the running courses the student joined.
    /// </summary>
    public string ClassName => string.Join(", ", _studentCourse!.JoinedCourses?.RunningCourses.Select(course => course.Title) ?? []);
    
    public StudentAvatarViewModel StudentAvatar
    {
        get
        {
            // Created on first read and cached, so every later read of this item shares the same
            // avatar and its image state.
            if (_studentAvatar == null)
            {
                _studentAvatar = _requestScopeFactory.CreateStudentAvatar(Student);
            }
            return _studentAvatar;
        }
    }

    /// <summary>
    /// Each read builds a new one-item collection whose label is the localized Delete text.
    /// </summary>
    public ObservableCollection<MenuItemViewModel> MenuItems => [new MenuItemViewModel(Delete, DeleteStudentCommend)];

    public override string ToString()
    {
        return DisplayName;
    }

    public void UpdateDisplayName(Student student)
    {
        // A null argument is ignored. Only the two name fields are copied into this item's own
        // Student, then the three name-based properties are raised.
        if(student != null)
        {
            Student!.firstName = student.firstName;
            Student.lastName = student.lastName;
            OnPropertyChanged(nameof(FirstName));
            OnPropertyChanged(nameof(LastName));
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public void UpdateImage()
    {
        // Goes through the StudentAvatar property, so the avatar is created here if it did not
        // exist yet.
        StudentAvatar.InvalidateImage();
    }

    public RelayCommand DeleteStudentCommend => _deleteStudentCommand ??= new RelayCommand(DeleteStudentCommandExecute);

    private async void DeleteStudentCommandExecute()
    {
        // The confirmation text inserts the student's full name into the localized message format.
        if ((await _contentDialogService.ShowConfirmationDialog(DeleteStudentHeader, string.Format(DeleteStudentMessage, _studentCourse!.Student!.FullName()), Delete, Cancel)) == DialogResult.Primary)
        {
            await _commandService.DeleteStudent(_studentCourse!.Student!.id);
            // Sent only after the delete call has completed.
            Messenger.Send(new ReloadStudentMasterDetailMessage());
        }
    }
    
}
