/*
 * Detail pane for one appointment chosen in the lessons master list. Init(masterDetail, aggregate)
 * must run before anything else. The header, student table, lesson planning and preparations view
 * models are each created through the factory on first access and then cached. Course,
 * Preparations and the seating-plan action depend on the appointment being a course lesson. Adding
 * a grade goes through a content dialog guarded against reentry; confirming it rebuilds the
 * student table.
 */
using DrateTo.ServiceInterfaces;
using LL=DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailViewModel : DetailViewModel
{
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICourseDataService _courseDataService;
    private readonly ICourseMembershipDataService _courseMembershipDataService;
    private readonly IAttendancesDataService _attendancesDataService;
    private readonly IContentDialogService _contentDialogService;
    private readonly IDataService _dataService;
    private readonly INavigationService _navigationService;
    private AppointmentAggregate _appointmentAggregate;
    private CourseLessonAggregate _courseLessonAggregate;

    public LessonDetailViewModel(IRequestScopeFactory requestScopeFactory, ICourseDataService courseDataService, ICourseMembershipDataService courseMembershipDataService, IAttendancesDataService attendancesDataService, IContentDialogService contentDialogService, IDataService dataService, INavigationService navigationService)
    {
        _requestScopeFactory = requestScopeFactory;
        _courseDataService = courseDataService;
        _courseMembershipDataService = courseMembershipDataService;
        _attendancesDataService = attendancesDataService;
        _contentDialogService = contentDialogService;
        _dataService = dataService;
        _navigationService = navigationService;
    }

    public void Init(IMasterDetail masterDetail, AppointmentAggregate appointmentAggregate)
    {
        Init(masterDetail);
        _appointmentAggregate = appointmentAggregate ?? throw new ArgumentNullException(nameof(_appointmentAggregate));
        // Null when the appointment is not a lesson, and IsLesson is derived from that.
        _courseLessonAggregate = _appointmentAggregate as CourseLessonAggregate;
    }

    public AppointmentAggregate Appointment => _appointmentAggregate;

    /// <summary>
    /// Usable only when IsLesson is true, since it dereferences the lesson aggregate directly.
    /// </summary>
    public Course Course => _courseLessonAggregate.Course;

    public LessonDetailHeaderViewModel Header => _lessonDetailHeader ?? (_lessonDetailHeader = _requestScopeFactory.CreateLessonDetailHeader(_appointmentAggregate));

    public LessonDetailTableViewModel StudentTable => _studentTable ?? (_studentTable = _requestScopeFactory.CreateLessonDetailStudentTable(_appointmentAggregate));

    /// <summary>
    /// For a non-lesson appointment this returns null, and because nothing is cached it tries the
    /// check again on every read.
    /// </summary>
    public CourseAppointmentLessonPlanningViewModel LessonPlanning
    {
        get
        {
            if (_lessonPlanning != null) return _lessonPlanning;

            if (_courseLessonAggregate != null)
            {
                _lessonPlanning = _requestScopeFactory.CreateCourseAppointmentLessonPlanning(_courseLessonAggregate.Course, _courseLessonAggregate.Appointment);
            }

            return _lessonPlanning;
        }
    }

    /// <summary>
    /// Requires a lesson, because the factory call reads the lesson aggregate's Course.
    /// </summary>
    public CourseAppointmentPreparationsViewModel Preparations => _preparations ?? (_preparations = _requestScopeFactory.CreateCourseAppointmentPreparations(_courseLessonAggregate.Course, _appointmentAggregate.Appointment));

    public bool IsLesson => _courseLessonAggregate != null;

    private LessonDetailHeaderViewModel _lessonDetailHeader;

    private LessonDetailTableViewModel _studentTable;

    /// <summary>
    /// Set while the add-grade dialog is open, so a second invocation during that time is ignored.
    /// </summary>
    private bool _isDialogActive = false;

    private CourseAppointmentLessonPlanningViewModel _lessonPlanning;
    private CourseAppointmentPreparationsViewModel _preparations;

    private RelayCommand _addGradeToLessonCommand;

    public RelayCommand AddGradeToLessonCommand => _addGradeToLessonCommand ?? (_addGradeToLessonCommand = new RelayCommand(AddGradeToLessonCommandExecute));

    private async void AddGradeToLessonCommandExecute()
    {
        await ShowAddGradeDialog();
    }

    private async Task ShowAddGradeDialog()
    {
        if (_isDialogActive) return;

        // The finally block clears the flag even if the dialog or the refresh throws, so later
        // invocations are not blocked forever.
        _isDialogActive = true;
        try
        {
            if (_appointmentAggregate is CourseLessonAggregate courseLessonAggregate)
            {
                var viewModel = _requestScopeFactory.CreateAddGradeDialog(courseLessonAggregate.Course, _appointmentAggregate.Appointment);
                viewModel.PreventNavigation = true;

                // The save and cancel commands are taken from the view model only when it is an
                // AddGradeDialogViewModel; otherwise the buttons get null commands.
                if (await _contentDialogService.ShowAsync(viewModel,
                        LL.Resources.GradeNow, "AddGradeDialogTemplate", primaryButtonText: LL.Resources.GradeNow, primaryButtonCommand: (viewModel as AddGradeDialogViewModel)?.SaveCommand,
                        secondaryButtonText: LL.Resources.Cancel, secondaryButtonCommand: (viewModel as AddGradeDialogViewModel)?.CancelSaveCommand) == DialogResult.OK)
                {
                    // On OK, waits 500 ms and then rebuilds the whole table with the remark
                    // statuses invalidated.
                    await Task.Delay(500);
                    StudentTable.UpdateAllAttendances();
                }
            }
        }
        finally
        {
            _isDialogActive = false;
        }
    }

    private RelayCommand _editSeatingPlanCommand;

    public RelayCommand EditSeatingPlanCommand => _editSeatingPlanCommand ?? (_editSeatingPlanCommand = new RelayCommand(EditSeatingPlanCommandExecute));

    private void EditSeatingPlanCommandExecute()
    {
        if (!IsLesson)
        {
            return;
        }

        // Unlike the header's course command, this passes the course id itself rather than a
        // string.
        _navigationService.Navigate("Views.EditSeatingPlanView", Course.id);
    }

    public void PerformBatchGrading(GradingCriteria gradingCriteria)
    {
        // The returned task is discarded, so this method returns without waiting for the batch
        // walk to finish.
        StudentTable.PerformBatchGrading(gradingCriteria);
    }

    public void UpdateAllAttendances()
    {
        StudentTable.UpdateAllAttendances();
    }
}
