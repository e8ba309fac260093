/*
 * Builds one student's row in the lesson detail table. Init rejects null inputs, keeps them for
 * the read-only properties, and fills Cells in a fixed column order. That order is the student
 * cell, one cell per remark status, the attendance, homework, material and remarks cells, and then
 * one grade cell per grading criteria in the lesson grades aggregate. The request scope factory
 * creates every cell. UpdateGrade later finds the grade cell for a criteria and asks it to
 * refresh.
 */
using System.Collections.ObjectModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailStudentRowViewModel : ObservableObject
{
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IDataService _dataService;
    private Course _course;
    private StudentLessonAggregate _studentLessonAggregate;
    private List<RemarkStatus> _remarkStatuus;
    private LessonGradesAggregate _lessonGradesAggregate;
    private ObservableCollection<LessonDetailStudentCellViewModel> _cells;

    public LessonDetailStudentRowViewModel(IRequestScopeFactory requestScopeFactory, IDataService dataService)
    {
        _requestScopeFactory = requestScopeFactory;
        _dataService = dataService;
    }

    public void Init(Course course, StudentLessonAggregate studentLessonAggregate, List<RemarkStatus> remarkStatuus, LessonGradesAggregate lessonGradesAggregate)
    {
        _course = course ?? throw new ArgumentNullException(nameof(course));
        _studentLessonAggregate = studentLessonAggregate ?? throw new ArgumentNullException(nameof(studentLessonAggregate));
        _remarkStatuus = remarkStatuus ?? throw new ArgumentNullException(nameof(remarkStatuus));
        _lessonGradesAggregate = lessonGradesAggregate ?? throw new ArgumentNullException(nameof(lessonGradesAggregate));

        // InitCells assigns the field directly rather than through the Cells setter, so no change
        // is raised for Cells.
        InitCells(course, studentLessonAggregate, remarkStatuus, lessonGradesAggregate);
    }
    

    private void InitCells(Course course, StudentLessonAggregate studentLessonAggregate, List<RemarkStatus> remarkStatuus, LessonGradesAggregate lessonGradesAggregate)
    {
        // Cell positions follow from the order below. For example, with two remark statuses and
        // three criteria the row holds 1 + 2 + 4 + 3 = 10 cells, with the grade cells at indices 7
        // to 9.
        _cells = new ObservableCollection<LessonDetailStudentCellViewModel>();
        _cells.Add(_requestScopeFactory.CreateStudentCell(_course, _studentLessonAggregate.Student));
        foreach (var remarkStatus in remarkStatuus)
        {
            // Each remark cell receives the whole aggregate, which it uses to read whether that
            // remark is set and to reach the attendance when toggled.
            _cells.Add(_requestScopeFactory.CreateLessondDetailRemarkStatusCell(studentLessonAggregate, remarkStatus));
        }
        // The four status cells all share the aggregate's appointment and attendance.
        _cells.Add(_requestScopeFactory.CreateAttendanceStatusCell(course, _studentLessonAggregate.Student, studentLessonAggregate.Appointment, studentLessonAggregate.Attendance));
        _cells.Add(_requestScopeFactory.CreateHomeworkStatusCell(course, _studentLessonAggregate.Student, studentLessonAggregate.Appointment, studentLessonAggregate.Attendance));
        _cells.Add(_requestScopeFactory.CreateMaterialStatusCell(course, _studentLessonAggregate.Student, studentLessonAggregate.Appointment, studentLessonAggregate.Attendance));
        _cells.Add(_requestScopeFactory.CreateRemarksStatusCell(course, _studentLessonAggregate.Student, studentLessonAggregate.Appointment, studentLessonAggregate.Attendance));

        // Grade cells follow the order of GradingCriteriaRecords. Each one gets the grading key
        // for its criteria and this student's record from the aggregate.
        foreach (var gradingCriteriaRecordsAggregate in lessonGradesAggregate.GradingCriteriaRecords)
        {
            var gradingKey = _dataService.GetGradingKey(gradingCriteriaRecordsAggregate.GradingCriteria);
            var gradingRecord = gradingCriteriaRecordsAggregate.GetRecord(_studentLessonAggregate.Student);
            _cells.Add(_requestScopeFactory.CreateGradeCell(course, studentLessonAggregate, gradingCriteriaRecordsAggregate.GradingSystem, gradingKey, gradingCriteriaRecordsAggregate.GradingCriteria, gradingRecord));
        }
    }

    public LessonGradesAggregate LessonGrades => _lessonGradesAggregate;
    public Course Course => _course;
    public StudentLessonAggregate StudentLesson => _studentLessonAggregate;
    public ObservableCollection<LessonDetailStudentCellViewModel> Cells
    {
        get => _cells;
        set => SetProperty(ref _cells, value);
    }

    internal void UpdateGrade(GradingCriteria gradingCriteria)
    {
        // Single throws InvalidOperationException if no grade cell, or more than one, matches the
        // criteria id. It also fails if Init has not built the cells.
        _cells
            .Where(cell => cell is GradeCellViewModel)
            .Cast<GradeCellViewModel>()
            .Single(cell => cell.GradingCriteria.id == gradingCriteria.id)
            .UpdateUi();
    }
}
