/*
 * Shows and edits one cell of the lesson grade table. Init hands in the course, the student's
 * lesson data, the grading system and key, the criterion and its record, and the cell renders that
 * record as DisplayGrade. A click opens the grade dialog through the request scope factory and
 * takes over the dialog's record only when the dialog reports a change. UpdateUi instead reads the
 * record afresh from the data service. Both paths raise GradingRecord and DisplayGrade so the cell
 * redraws.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

/// <summary>
/// The grade of one student for one criterion in the lesson table. A click opens the grade
/// dialog of StudentInCourseAppointmentGradeViewModel.
/// </summary>
public class GradeCellViewModel : LessonDetailStudentCellViewModel
{
    readonly IDataService _dataService;
    readonly IRequestScopeFactory _requestScopeFactory;

    Course _course;
    StudentLessonAggregate _studentLesson;
    GradingSystemEnum _gradingSystem;
    GradingKey? _gradingKey;
    GradingCriteria _gradingCriteria;
    GradingRecord? _gradingRecord;

    public GradeCellViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    /// <summary>
    /// Must run before UpdateUi or a click, which read _course and _studentLesson without a null
    /// check.
    /// </summary>
    public void Init(Course course, StudentLessonAggregate studentLessonAggregate, GradingSystemEnum gradingSystem, GradingKey? gradingKey, GradingCriteria gradingCriteria, GradingRecord? gradingRecord)
    {
        _course = course;
        _studentLesson = studentLessonAggregate;
        _gradingSystem = gradingSystem;
        _gradingKey = gradingKey;
        _gradingCriteria = gradingCriteria;
        _gradingRecord = gradingRecord;
    }

    public GradingCriteria GradingCriteria => _gradingCriteria;

    public GradingRecord? GradingRecord => _gradingRecord;

    public string DisplayGrade
    {
        get
        {
            if (_gradingRecord == null)
            {
                return string.Empty;
            }
            // With a grading key and points, the points are shown, e.g. 12.5 as "12.5" and 12.0 as
            // "12"; a key without points falls through to the entered grade.
            if (_gradingKey != null && _gradingRecord.Points != null)
            {
                return _gradingRecord.Points.Value.ToString("0.##");
            }
            return _gradingRecord.grade == null ? string.Empty : _gradingSystem.GetDisplayValue(_gradingRecord.grade);
        }
    }

    /// <summary>
    /// Reads the record again and refreshes the shown grade.
    /// </summary>
    public void UpdateUi()
    {
        var courseMembership = _dataService.GetCourseMembership(_course, _studentLesson.Student);
        // Without a membership the old record is kept, yet the notifications below still fire.
        if (courseMembership != null)
        {
            _gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, courseMembership);
        }
        OnPropertyChanged(nameof(GradingRecord));
        OnPropertyChanged(nameof(DisplayGrade));
    }

    protected override async void ClickedCommandExecute(object sender)
    {
        var grade = _requestScopeFactory.CreateStudentInCourseAppointmentGrade(_course, _studentLesson.Appointment, _studentLesson.Student,
            _studentLesson.Attendance, _gradingCriteria, _gradingRecord, _dataService.GetCourseMembership(_course, _studentLesson.Student));
        await grade.ExecuteChooseGradeCommandAsync();
        // A dialog left without changes leaves the cell's record and text as they were.
        if (grade.IsModified)
        {
            _gradingRecord = grade.GradingRecord;
            OnPropertyChanged(nameof(GradingRecord));
            OnPropertyChanged(nameof(DisplayGrade));
        }
    }
}
