/*
 * First cell of a student row, which supplies the avatar, the names and the navigation to the
 * student's page. Init requires both a course and a student. The avatar view model is created on
 * first read and then reused. When ShowStudentsLastNameFirst is on, FirstName returns the last
 * name and LastName returns the first name, so views bound to the two in order show the surname
 * first.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentCellViewModel : LessonDetailStudentCellViewModel
{
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly INavigationService _navigationService;

    private Course _course;
    private Student _student;
    private StudentAvatarViewModel _studentAvatar;

    public StudentCellViewModel(ITeacherStudioSettingsService settingsService, IRequestScopeFactory requestScopeFactory, INavigationService navigationService)
    {
        _settingsService = settingsService;
        _requestScopeFactory = requestScopeFactory;
        _navigationService = navigationService;
    }

    public void Init(Course course, Student student)
    {
        _course = course ?? throw new ArgumentNullException(nameof(course));
        _student = student ?? throw new ArgumentNullException(nameof(student));
    }

    public StudentAvatarViewModel StudentAvatar => _studentAvatar ?? (_studentAvatar = _requestScopeFactory.CreateStudentAvatar(_student));
    public string FirstName => _settingsService.ShowStudentsLastNameFirst ? _student.lastName : _student.firstName;
    
    public string LastName => _settingsService.ShowStudentsLastNameFirst ? _student.firstName : _student.lastName;

    /// <summary>
    /// The display name format is left to StudentViewModelHelper using the same settings.
    /// </summary>
    public string DisplayName => StudentViewModelHelper.GetDisplayName(_student, _settingsService);
    
    /// <summary>
    /// This is a separate public method, so it does not run from ClickedCommand. That command stays
    /// a no-op for this cell.
    /// </summary>
    public void OpenStudent()
    {
        _navigationService.NavigateToStudent(_course, _student);
    }
}
