/*
 * Holds one student's grade for one criterion in one lesson and drives the grade dialog for it.
 * Init loads the grading system and the grading key from the criterion.
 * ExecuteChooseGradeCommandAsync then shows the dialog with this object as its content, and the
 * grade, points, remark, delete, next and previous actions run while it is open. Every save goes
 * through the command service and replaces the held record with the one the service returns.
 * Changed then marks the object modified, sets the result to Changed and sends messages so other
 * views reload. ChooseGradeResult carries how the dialog ended back to the caller, and
 * PerformBatchGrading uses it to step through students.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// The grade (or points, when the criterion has a grading key) of one student for one criterion
/// in one lesson. ExecuteChooseGradeCommandAsync opens "ChooseGradeTemplate" and reports how the
/// dialog was left (changed, next, previous).
/// </summary>
public class StudentInCourseAppointmentGradeViewModel : ObservableRecipient, IGradeChooser
{
    readonly IDataService _dataService;
    readonly ICommandService _commandService;
    readonly IContentDialogService _contentDialogService;
    readonly IRequestScopeFactory _requestScopeFactory;

    Course _course;
    Appointment _appointment;
    Student _student;
    Attendance _attendance;
    GradingCriteria _gradingCriteria;
    GradingRecord? _gradingRecord;
    CourseMembership _courseMembership;
    GradingKey? _gradingKey;
    GradingSystemEnum _gradingSystem;
    string _editRemark;

    public StudentInCourseAppointmentGradeViewModel(IDataService dataService, ICommandService commandService,
        IContentDialogService contentDialogService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _commandService = commandService;
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
    }

    /// <summary>
    /// Must run before any other member is used, because the fields it sets are read without null
    /// checks. The remark being edited starts as the stored one, or null when there is no record.
    /// </summary>
    public void Init(Course course, Appointment appointment, Student student, Attendance attendance, GradingCriteria gradingCriteria, GradingRecord? gradingRecord, CourseMembership courseMembership)
    {
        _course = course;
        _appointment = appointment;
        _student = student;
        _attendance = attendance;
        _gradingCriteria = gradingCriteria;
        _gradingRecord = gradingRecord;
        _courseMembership = courseMembership;
        _gradingSystem = gradingCriteria.gradingsystemFK.GetGradingSystem();
        _gradingKey = _dataService.GetGradingKey(gradingCriteria);
        _editRemark = gradingRecord?.remark;
    }

    public Course Course => _course;
    public Appointment Appointment => _appointment;
    public Student Student => _student;
    public Attendance Attendance => _attendance;
    public GradingCriteria GradingCriteria => _gradingCriteria;
    public GradingRecord? GradingRecord => _gradingRecord;
    public CourseMembership CourseMembership => _courseMembership;

    public string Initials => _student.Initials();

    public string DisplayName => _student.FullName();

    public bool UseGradingKey => _gradingKey != null;

    /// <summary>
    /// Unclear covers both no attendance at all and an attendance whose status is empty.
    /// </summary>
    public bool IsUnclear => string.IsNullOrEmpty(_attendance?.attendancestatusFK);

    /// <summary>
    /// A null attendance gives null here, which never equals Excused, so the result is false.
    /// </summary>
    public bool IsExcused => _attendance?.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Excused;

    public bool AllowNavigation { get; set; }

    /// <summary>
    /// This property, not AllowNavigation, is the one raised in ExecuteChooseGradeCommandAsync,
    /// because AllowNavigation sends no change notice of its own.
    /// </summary>
    public bool ShowNavigation => AllowNavigation;

    public bool IsModified { get; set; }

    public ChooseGradeResult ChooseGradeResult { get; set; }

    public int? Grade => _gradingRecord?.grade;

    public float? Points => _gradingRecord?.Points;

    public float MinPoints => 0;

    /// <summary>
    /// Without a grading key the points range is 0 to 0.
    /// </summary>
    public float MaxPoints => _gradingKey?.maxPoints ?? 0;

    /// <summary>
    /// With a key and points, the points are shown with up to two decimals: 12.5 gives "12.5", 12.0
    /// gives "12" and 7.333 gives "7.33". Otherwise the grade goes through the grading system's
    /// display value, or shows "-" when there is none.
    /// </summary>
    public string GradeText => UseGradingKey && Points != null
        ? Points.Value.ToString("0.##")
        : Grade == null ? "-" : _gradingSystem.GetDisplayValue(Grade);

    public string GradeColor => _course.courseColor;

    /// <summary>
    /// Each read creates a new view model, seeded with the grade as it is at that moment.
    /// </summary>
    public ChooseGradeViewModel GradeMatrix => _requestScopeFactory.CreateChooseGrade(this, _gradingSystem, Grade, true, _course.courseColor);

    /// <summary>
    /// Null when the criterion has no grading key.
    /// </summary>
    public ChoosePointsViewModel PointsViewModel => UseGradingKey ? _requestScopeFactory.CreateChoosePoints(this, _gradingCriteria, _gradingKey, Points) : null;

    public string Remarks => _gradingRecord?.remark;

    public string EditRemark
    {
        get => _editRemark;
        set => SetProperty(ref _editRemark, value);
    }

    public async Task<ChooseGradeResult> ExecuteChooseGradeCommandAsync()
    {
        // Reset first, so a dialog closed without any action reports Unknown, which makes the
        // batch loop stop.
        ChooseGradeResult = ChooseGradeResult.Unknown;
        OnPropertyChanged(nameof(ShowNavigation));
        await _contentDialogService.ShowAsync(this, _gradingCriteria.title, "ChooseGradeTemplate", "", null, Resources.Cancel);
        return ChooseGradeResult;
    }

    RelayCommand _showCommand;
    public RelayCommand ShowCommand => _showCommand ??= new RelayCommand(async () => await ExecuteChooseGradeCommandAsync());

    RelayCommand _deleteGradeCommand;
    /// <summary>
    /// The dialog is cancelled in both cases; without a record there is nothing to delete, so
    /// Changed is not called.
    /// </summary>
    public RelayCommand DeleteGradeCommand => _deleteGradeCommand ??= new RelayCommand(async () =>
    {
        if (_gradingRecord != null)
        {
            await _commandService.DeleteGrade(_gradingRecord.id);
            _gradingRecord = null;
            Changed();
        }
        _contentDialogService.Cancel(false);
    });

    RelayCommand _nextCommand;
    public RelayCommand NextCommand => _nextCommand ??= new RelayCommand(GoToNextGrade);

    RelayCommand _previousCommand;
    public RelayCommand PreviousCommand => _previousCommand ??= new RelayCommand(GoToPreviousGrade);

    RelayCommand _saveRemarkCommand;
    public RelayCommand SaveRemarkCommand => _saveRemarkCommand ??= new RelayCommand(async () =>
    {
        // Saves the remark together with the current grade so the grade is kept. -1 is passed in
        // place of a missing record or attendance.
        _gradingRecord = await _commandService.ChangeGrade(_gradingCriteria.id, _gradingRecord?.id ?? -1, _courseMembership.id,
            _attendance?.id ?? -1, _appointment.id, Grade, _editRemark);
        Changed();
    });

    public async Task SetGrade(int? grade)
    {
        // Any pending remark edit is saved together with the grade.
        _gradingRecord = await _commandService.ChangeGrade(_gradingCriteria.id, _gradingRecord?.id ?? -1, _courseMembership.id,
            _attendance?.id ?? -1, _appointment.id, grade, _editRemark);
        Changed();
    }

    public async Task SetPoints(float? points)
    {
        // Works like SetGrade, but stores points through ChangeGradePoints.
        _gradingRecord = await _commandService.ChangeGradePoints(_gradingCriteria.id, _gradingRecord?.id ?? -1, _courseMembership.id,
            _attendance?.id ?? -1, _appointment.id, points, _editRemark);
        Changed();
    }

    public void GoToNextGrade()
    {
        // Ends the dialog with Next, which the batch loop turns into a step to the following
        // student.
        ChooseGradeResult = ChooseGradeResult.Next;
        _contentDialogService.Cancel(false);
    }

    public void GoToPreviousGrade()
    {
        ChooseGradeResult = ChooseGradeResult.Previous;
        _contentDialogService.Cancel(false);
    }

    /// <summary>
    /// The result stays Changed until another action sets it. So a dialog left after an edit,
    /// without pressing next or previous, reports Changed, and the batch loop moves on to the next
    /// student.
    /// </summary>
    void Changed()
    {
        IsModified = true;
        ChooseGradeResult = ChooseGradeResult.Changed;
        OnPropertyChanged(nameof(Grade));
        OnPropertyChanged(nameof(Points));
        OnPropertyChanged(nameof(GradeText));
        OnPropertyChanged(nameof(Remarks));
        // The criterion message makes StudentInCourseGradesViewModel reload its nodes. The student
        // message names the single student whose grade changed.
        Messenger.Send(new GradingCriteriaChangedMessage(_gradingCriteria));
        Messenger.Send(new StudentGradeChangedMessage(_course, _gradingCriteria, new[] { _student }, GradeChange.Update));
    }
}
