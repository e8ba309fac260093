/*
 * Cell for one grading criterion of one student. It shows the grade text, marks category results
 * in bold with the course colour, frames cells that carry a remark, and opens grading dialogs or
 * flyouts through its commands. One Init overload takes an existing grade; the other takes only
 * the criterion, which leaves the grade null so the cell shows no text and reports disabled. A
 * click either opens the overwrite dialog for category criteria or runs the appointment grading
 * flow, then sends a reload message for the student's row.
 */
using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentPerformanceGradeCellViewModel : StudentPerformanceCellViewModel
{
    private readonly IDataService _dataService;
    private readonly IFlyoutService _flyoutService;
    private readonly IPlatformService _platformService;
    private readonly IContentDialogService _contentDialogService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly INavigationService _navigationService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IGradingDataService _gradingDataService;
    
    StudentPerformanceGradeViewModel _grade;
    private GradingCriteria _gradingCriteria;
    private Course _course;
    private Student _student;

    public StudentPerformanceGradeCellViewModel(
        IFlyoutService flyoutService,
        IPlatformService platformService,
        IContentDialogService contentDialogService,
        ITeacherStudioSettingsService settingsService,
        INavigationService navigationService,
        IDataService dataService,
        IRequestScopeFactory requestScopeFactory,
        IGradingDataService gradingDataService,
        IFeatureFlagService featureFlagService,
        ITeacherStudioSettingsService studioSettingsService)
        : base(featureFlagService, studioSettingsService, navigationService)
    {
        _dataService = dataService;
        _flyoutService = flyoutService;
        _platformService = platformService;
        _contentDialogService = contentDialogService;
        _settingsService = settingsService;
        _navigationService = navigationService;
        _requestScopeFactory = requestScopeFactory;
        _gradingDataService = gradingDataService;
    }

    /// <summary>
    /// Does not call the base Init, so the base display name and student stay unset and DisplayName
    /// comes from the grade instead. A null grade throws.
    /// </summary>
    public void Init(Course course, Student student, StudentPerformanceGradeViewModel grade)
    {
        _student = student;
        _type = StudentPerformanceCellType.Grade;
        _grade = grade ?? throw new ArgumentNullException(nameof(grade));
        _gradingCriteria = _grade.GradingCriteria;
        _course = course;
    }

    /// <summary>
    /// Used when there is no grade view model for the criterion. The overwrite, remove and show
    /// commands read the grade's members, so they need the other overload.
    /// </summary>
    public void Init(Course course, Student student, GradingCriteria gradingCriteria)
    {
        _student = student;
        _type = StudentPerformanceCellType.Grade;
        _gradingCriteria = gradingCriteria;
        _course = course;
    }
    
    public override bool IsInteractive
    {
        get
        {
            switch (Type)
            {
                // Defers to the base rule, which reports interactive for the grade type that Init
                // sets.
                default:
                    return base.IsInteractive;
            }
        }
    }
    
    public StudentPerformanceGradeViewModel Grade => _grade;

    /// <summary>
    /// A grade cell opens its grade dialogs when clicked.
    /// </summary>
    public override bool IsEditMode => true;

    private bool IsCategory => _gradingCriteria.isCategory;
    
    public override double Width
    {
        get
        {
            // For example, a grade cell on the courses page is 68 wide and is 100 wide anywhere
            // else.
            if (_navigationService.IsCurrentPage("Views.NewCoursesPage"))
            {
                if (_type == StudentPerformanceCellType.Grade)
                {
                    return 68;
                }
                else
                {
                    return 60;
                }
            }

            return 100;
        }
    }
    
    public override string DisplayName => _grade is null ? string.Empty : _grade.DisplayGrade;
    
    public override Thickness BorderThickness => new Thickness(HasRemarks ? 2 : 0);
    
    /// <summary>
    /// Bold only for a category criterion whose record already holds a grade. This is also the case
    /// in which GradeColor switches to the course colour.
    /// </summary>
    public override bool IsBold =>  _grade is not null && _grade.GradingCriteria.isCategory && _grade.GradingRecord is not null && _grade.GradingRecord.grade is not null;

    public override string GradeColor
    {
        get
        {
            if (IsBold)
            {
                return _grade.Course.courseColor;
            }

            return "#5C5B58";
        }
    }
    
    public bool IsEnabled => _grade is not null;

    /// <summary>
    /// A non-empty remark on the record gives the cell a border of 2 through BorderThickness.
    /// </summary>
    public bool HasRemarks => _grade?.GradingRecord is not null && !string.IsNullOrEmpty(_grade.GradingRecord.remark);

    RelayCommand _overwriteGradeCommand;
    public RelayCommand OverwriteGradeCommand => _overwriteGradeCommand ?? (_overwriteGradeCommand = new RelayCommand(OverwriteGradeCommandExecute));

    async void OverwriteGradeCommandExecute()
    {
        // Builds the grade dialog from the grade's own course and criterion, but uses the student
        // passed to Init.
        GradeViewModel grade = _requestScopeFactory.CreateGrade(_grade.Course, _student, _grade.GradingCriteria);
        await ShowOverwriteGradeDialog(grade);
    }

    private async Task ShowOverwriteGradeDialog(GradeViewModel grade)
    {
        await _contentDialogService.ShowAsync(
            grade,
            Resources.OverwriteGrade,
            "OverwriteGradeTemplate",
            Resources.Cancel);
    }

    RelayCommand<object> _removeOverwrittenGradeCommand;
    public RelayCommand<object> RemoveOverwrittenGradeCommand => _removeOverwrittenGradeCommand ?? (_removeOverwrittenGradeCommand = new RelayCommand<object>(RemoveOverwrittenGradeCommandExecute));

    /// <summary>
    /// Shows the removal view model in a flyout anchored at the element passed as the command
    /// parameter.
    /// </summary>
    private void RemoveOverwrittenGradeCommandExecute(object frameworkElement)
    {
        RemoveOverwrittenGradeViewModel viewModel =
            _requestScopeFactory.CreateRemoveOverwrittenGrade(_grade.CourseMembership, _gradingCriteria);
        _flyoutService.ShowFlyout(
            frameworkElement,
            viewModel,
            "RemoveOverwrittenGradeTemplate",
            Resources.OverwriteGrade);
    }
    
    RelayCommand _showGradeCommand;
    public RelayCommand ShowGradeCommand => _showGradeCommand ?? (_showGradeCommand = new RelayCommand(ShowGradeCommandExecute));

    void ShowGradeCommandExecute()
    {
        var appointment = _dataService.GetAppointment(_grade.CourseMembership, _grade.GradingCriteria);
        if (appointment is not null)
        {
            // The parameter joins the course id, the appointment id and the target view name with
            // triple underscores, giving the form
            // courseId___appointmentId___Views.StudentInCourseGradesView.
            _navigationService.Navigate("Views.CourseDetailView", $"{_grade.Course.id.ToString()}___{appointment.id.ToString()}___Views.StudentInCourseGradesView");
        }
        else
        {
            // When no appointment is found for the criterion, this opens the student's page in the
            // course on the grades view.
            _navigationService.NavigateToStudent(_grade.Course, _student, "Views.StudentInCourseGradesView");
        }
    }

    /// <summary>
    /// Uses the course and criterion from Init rather than the grade, so it also works for cells
    /// built without a grade.
    /// </summary>
    protected override async void ClickedCommandExecute(object frameworkElement)
    {
        if (IsCategory)
        {
            // Category = we show the grade dialog
            GradeViewModel grade = _requestScopeFactory.CreateGrade(_course, _student, _gradingCriteria);
            await ShowOverwriteGradeDialog(grade);
            // Sent only after the awaited dialog closes, however it was closed.
            Messenger.Send(new ReloadTableRowStudentGradesMessage(_student));
        }
        else
        {
            // No category => we grade on an appointment
                Attendance? attendance = null;
                // The appointment may be missing. In that case attendance stays null, and both
                // nulls are passed on to the grading view model together with any existing record.
                var appointment =_dataService.GetAppointment(_course, _student, _gradingCriteria);
                if (appointment is not null)
                {
                    attendance =  _dataService.GetAttendance(_course, _student, appointment, true);    
                }
                StudentInCourseAppointmentGradeViewModel studentInCourseAppointmentGradeViewModel =
                    _requestScopeFactory.CreateStudentInCourseAppointmentGrade(_course, appointment, _student, attendance,
                        _gradingCriteria, _grade?.GradingRecord, _dataService.GetCourseMembership(_course, _student));

                await studentInCourseAppointmentGradeViewModel.ExecuteChooseGradeCommandAsync();
                Messenger.Send(new ReloadTableRowStudentGradesMessage(_student));
        }
    }
}
