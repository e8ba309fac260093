/*
 * Builds the student table for a course lesson: a list of column headers and one row view model
 * per student. Headers come in a fixed order: one per visible remark status, then attendance,
 * homework, material and remarks, then one per grading criterion of the lesson. Each row is
 * created from the same status list and the same lesson grade aggregate. Appointments that are not
 * lessons produce no columns or rows. Batch grading walks the rows for one criterion, showing one
 * grade dialog at a time and moving forward or back according to each dialog's result.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailTableViewModel : ObservableObject
{
    private readonly IAttendancesDataService _attendancesDataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IGradingDataService _gradingDataService;
    private readonly IDataService _dataService;
    private AppointmentAggregate _appointmentAggregate;

    public LessonDetailTableViewModel(IAttendancesDataService attendancesDataService, IRequestScopeFactory requestScopeFactory, IGradingDataService gradingDataService, IDataService dataService)
    {
        _attendancesDataService = attendancesDataService;
        _requestScopeFactory = requestScopeFactory;
        _gradingDataService = gradingDataService;
        _dataService = dataService;
    }

    public void Init(AppointmentAggregate appointmentAggregate)
    {
        // A null aggregate is rejected here, and the table is then built immediately.
        _appointmentAggregate = appointmentAggregate ?? throw new ArgumentNullException(nameof(_appointmentAggregate));
        InitUi(appointmentAggregate);
    }

    private void InitUi(AppointmentAggregate appointmentAggregate)
    {
        UpdateUi(appointmentAggregate);
    }

    public void ResetUi()
    {
        // UpdateUi appends to _headers instead of replacing it, so clearing first is what keeps
        // columns from appearing twice. UpdateUi writes _rows directly without notifying, which is
        // why both change notifications are raised afterwards.
        _headers.Clear();
        _rows?.Clear();

        UpdateUi(_appointmentAggregate);
        OnPropertyChanged(nameof(Headers));
        OnPropertyChanged(nameof(Rows));
    }

    public void UpdateUi(AppointmentAggregate appointmentAggregate)
    {
        // For a non-lesson appointment the method returns without touching _headers or _rows, so
        // Rows stays null if no lesson was ever shown.
        if (appointmentAggregate is not CourseLessonAggregate courseLessonAggregate)
        {
            return;
        }

        var studentLessons = _attendancesDataService.GetStudentLessonAggregates(courseLessonAggregate.Course, appointmentAggregate.Appointment);

        // Assigned to the field, not the property, so no change notification is raised here.
        // ResetUi and UpdateAllAttendances raise it after rebuilding.
        _rows = new ObservableCollection<LessonDetailStudentRowViewModel>();

        // The same list is passed to every row below, so each row is built from the same statuses
        // that produced the leading header columns.
        List<RemarkStatus> visibleRemarkStatuus = _attendancesDataService.GetVisibleRemarkStatuus();
        foreach (var remarkStatus in visibleRemarkStatuus)
        {
            _headers.Add(_requestScopeFactory.CreateLessonDetailStudentHeader(remarkStatus.title));
        }

        _headers.Add(_requestScopeFactory.CreateLessonDetailStudentHeader(Resources.Attendance));
        _headers.Add(_requestScopeFactory.CreateLessonDetailStudentHeader(Resources.Homework));
        _headers.Add(_requestScopeFactory.CreateLessonDetailStudentHeader(Resources.Material));
        _headers.Add(_requestScopeFactory.CreateLessonDetailStudentHeader(Resources.Remarks));

        LessonGradesAggregate lessonGrades = _gradingDataService.GetGradesInLesson(courseLessonAggregate.Course, appointmentAggregate.Appointment);
        // One grade column is added per grading criterion record, after the four fixed columns.
        foreach (var gradingCriteriaRecord in lessonGrades.GradingCriteriaRecords)
        {
            _headers.Add(_requestScopeFactory.CreateLessonDetailGradeStudentHeader(gradingCriteriaRecord.GradingCriteria, courseLessonAggregate.Course, appointmentAggregate.Appointment));
        }

        foreach (var studentLesson in studentLessons)
        {
            var row = _requestScopeFactory.CreateLessonDetailStudentRow(courseLessonAggregate.Course, studentLesson, visibleRemarkStatuus, lessonGrades);
            _rows.Add(row);
        }
    }

    internal void UpdateAllAttendances()
    {
        // Unlike ResetUi, this invalidates the visible remark statuses before the table is cleared
        // and rebuilt.
        _attendancesDataService.InvalidateVisibleRemarkStatuus();

        _rows?.Clear();
        _headers.Clear();

        InitUi(_appointmentAggregate);

        OnPropertyChanged(nameof(Headers));
        OnPropertyChanged(nameof(Rows));
    }

    private ObservableCollection<LessonDetailStudentRowViewModel> _rows;
    public ObservableCollection<LessonDetailStudentRowViewModel> Rows
    {
        get => _rows;
        set => SetProperty(ref _rows, value);
    }

    private ObservableCollection<LessonDetailStudentHeaderViewModel> _headers = new();
    public ObservableCollection<LessonDetailStudentHeaderViewModel> Headers
    {
        get => _headers;
        set => SetProperty(ref _headers, value);
    }

    /// <summary>
    /// Collects one (row, grade dialog view model) pair for each student who has a record under the
    /// criterion with the given id. Rows without such a record are skipped. The walk then starts at
    /// the first pair; with no pairs it ends at once.
    /// </summary>
    public async Task PerformBatchGrading(GradingCriteria gradingCriteria)
    {
        List<(LessonDetailStudentRowViewModel, StudentInCourseAppointmentGradeViewModel)> batchGrades = new();

        foreach (var row in _rows)
        {
            var lessonGradesAggregate = row.LessonGrades;

            foreach (var gradingCriteriaRecord in lessonGradesAggregate.GradingCriteriaRecords)
            {
                if (gradingCriteriaRecord.GradingCriteria.id == gradingCriteria.id)
                {
                    var record = gradingCriteriaRecord.GetRecord(row.StudentLesson.Student);
                    if (record != null)
                    {
                        // The student's course membership is looked up per student and handed to
                        // the grade dialog view model.
                        var courseMembership = _dataService.GetCourseMembership(row.Course, row.StudentLesson.Student);

                        var vm = _requestScopeFactory.CreateStudentInCourseAppointmentGrade(row.Course, _appointmentAggregate.Appointment, row.StudentLesson.Student, row.StudentLesson.Attendance,
                            gradingCriteriaRecord.GradingCriteria, record, courseMembership);
                        batchGrades.Add((row, vm));
                    }
                }
            }
        }

        await PerformBatchGrading(batchGrades, 0);
    }

    /// <summary>
    /// Shows one grade dialog, then recurses to the next or previous index depending on the result.
    /// An index outside the list ends the walk. For example, Previous at index 0 asks for index -1
    /// and stops, and Next on the last pair stops as well.
    /// </summary>
    private async Task PerformBatchGrading(List<(LessonDetailStudentRowViewModel, StudentInCourseAppointmentGradeViewModel)> batchGrades, int batchGradeIndex)
    {
        if (batchGradeIndex < 0 || batchGradeIndex >= batchGrades.Count)
        {
            return;
        }

        var currentGrade = batchGrades[batchGradeIndex];

        // Resets the modified flag and the result before each showing, so a value left over from
        // an earlier visit to this pair cannot decide the branch below.
        currentGrade.Item2.IsModified = false;
        currentGrade.Item2.ChooseGradeResult = ChooseGradeResult.Unknown;
        currentGrade.Item2.AllowNavigation = true;
        var result = await currentGrade.Item2.ExecuteChooseGradeCommandAsync();
        switch (result)
        {
            case ChooseGradeResult.Next:
                await PerformBatchGrading(batchGrades, batchGradeIndex + 1);
                break;
            case ChooseGradeResult.Previous:
                await PerformBatchGrading(batchGrades, batchGradeIndex - 1);
                break;
            // A Changed result moves on only when the dialog reports a modification, after
            // refreshing that row's grade cell. Otherwise, and for any result not listed here, the
            // walk ends.
            case ChooseGradeResult.Changed:
                if (currentGrade.Item2.IsModified)
                {
                    currentGrade.Item1.UpdateGrade(currentGrade.Item2.GradingCriteria);
                    await PerformBatchGrading(batchGrades, batchGradeIndex + 1);
                }
                break;
        }
    }
}
