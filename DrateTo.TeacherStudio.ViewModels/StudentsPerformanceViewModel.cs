/*
 * Builds the rows and column headers of a course's student table. LoadStudents reads each
 * student's membership and a cache of criterion, record and key on a worker thread. It then
 * creates the rows, sorts them by the settings and builds the headers and each row's cells. Later
 * calls can rebuild everything, reload the cells, replace one row or recount one student's
 * attendances. PerformBatchGrading takes students through one grade dialog after another and
 * reloads the table only when something changed. Init must set the course before anything else
 * runs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The students of a course as a table (CourseDetailStudentsPerformanceView) or a list
/// (StudentsInCourseView): one StudentPerformanceViewModel a student, sorted, and the header items
/// of the table. HeaderItems holds the six attendance headers first, then one header a remark
/// status and one a shown grading criterion, in the order StudentPerformanceViewModel.LoadCells
/// builds its cells.
/// </summary>
public class StudentsPerformanceViewModel : ObservableRecipient
{
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IDataService _dataService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly ICommandService _commandService;
    private readonly DrateTo.ServiceInterfaces.IContentDialogService _contentDialogService;
    private readonly DrateTo.ServiceInterfaces.IDispatcherService _dispatcherService;

    private Course _course = null!;
    private ObservableCollection<StudentPerformanceViewModel>? _sortedStudents;
    private ObservableCollection<StudentPerformanceHeaderViewModel> _headerItems = new();
    private AsyncRelayCommand? _addStudentsCommand;

    public StudentsPerformanceViewModel(IRequestScopeFactory requestScopeFactory, IDataService dataService,
        ITeacherStudioSettingsService settingsService, ICommandService commandService,
        DrateTo.ServiceInterfaces.IContentDialogService contentDialogService,
        DrateTo.ServiceInterfaces.IDispatcherService dispatcherService)
    {
        _requestScopeFactory = requestScopeFactory;
        _dataService = dataService;
        _settingsService = settingsService;
        _commandService = commandService;
        _contentDialogService = contentDialogService;
        _dispatcherService = dispatcherService;
    }

    public void Init(Course course)
    {
        _course = course;
    }

    public Course Course => _course;

    /// <summary>
    /// Null until LoadStudents has run once.
    /// </summary>
    public ObservableCollection<StudentPerformanceViewModel>? SortedStudents
    {
        get => _sortedStudents;
        private set
        {
            // HasStudents depends on the collection, so it is raised together with it.
            SetProperty(ref _sortedStudents, value);
            OnPropertyChanged(nameof(HasStudents));
        }
    }

    /// <summary>
    /// False both before the first load and when the course has no students.
    /// </summary>
    public bool HasStudents => _sortedStudents?.Count > 0;

    public ObservableCollection<StudentPerformanceHeaderViewModel> HeaderItems
    {
        get => _headerItems;
        private set => SetProperty(ref _headerItems, value);
    }

    public AsyncRelayCommand AddStudentsCommand => _addStudentsCommand ??= new AsyncRelayCommand(async () =>
    {
        // Forces a reload afterwards so that newly added students appear.
        await Commands.AddStudentCommandExecute(_requestScopeFactory.CreateAddStudentToCourse(_course), _contentDialogService);
        await LoadStudents(true);
    });

    /// <summary>
    /// Builds the rows once; force rebuilds them from the data (e.g. after students or grades
    /// changed).
    /// </summary>
    public async Task LoadStudents(bool force)
    {
        // Without force, a second call returns at once, so callers that need fresh data pass true.
        if (_sortedStudents != null && !force) return;

        var students = await Task.Run(() =>
        {
            IList<GradingCriteria> courseGradingCriterias = _dataService.GetGradingCriterias(_course);
            var rows = new List<StudentPerformanceViewModel>();
            // Each student costs one membership query plus a record and a key query per criterion:
            // 30 students and 10 criteria make 300 record lookups.
            foreach (Student student in _dataService.GetStudents(_course))
            {
                CourseMembership courseMembership = _dataService.GetCourseMembership(_course, student);
                var gradeCache = courseGradingCriterias
                    .Select(gradingCriteria => (gradingCriteria, _dataService.GetGradingRecord(gradingCriteria, courseMembership), _dataService.GetGradingKey(gradingCriteria)))
                    .ToList();
                StudentPerformanceViewModel row = _requestScopeFactory.CreateStudentPerformance(_course, student, courseMembership, courseGradingCriterias, gradeCache);
                // Attendance counts load on the worker thread. Cells load only after sorting, back
                // on the calling thread.
                row.LoadAttendances();
                rows.Add(row);
            }
            return rows;
        });

        // The sort reads the name-order, id-first and gender settings once per load.
        students.Sort(new StudentPerformanceViewModelComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst,
            (GenderSortingStrategy)_settingsService.GenderSortingStrategy));

        LoadHeaderCells();
        foreach (var student in students) student.LoadCells();

        // Setting a new collection raises SortedStudents and HasStudents together.
        SortedStudents = new ObservableCollection<StudentPerformanceViewModel>(students);
    }

    /// <summary>
    /// The six attendance headers, then the remark statuses (with icon, by title) and the grading
    /// criteria shown under the current ShowAllGrades setting.
    /// </summary>
    public void LoadHeaderCells()
    {
        var headers = new ObservableCollection<StudentPerformanceHeaderViewModel>
        {
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksMissingNoExcuse),
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksExcused),
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksLate),
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksExcusedLate),
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksNoHomework),
            _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Attendance, Resources.RemarksNoMaterial),
        };

        // Only remark statuses that have an icon get a column, ordered by title.
        foreach (RemarkStatus remarkStatus in _dataService.GetRemarkStatuus().Where(remarkStatus => !string.IsNullOrEmpty(remarkStatus.icon)).OrderBy(remarkStatus => remarkStatus.title))
        {
            headers.Add(_requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.RemarkStatus, remarkStatus.title, remarkStatus.icon));
        }

        IList<GradingCriteria> courseGradingCriterias = _dataService.GetGradingCriterias(_course);
        // The final score does not count as a category here.
        bool hasCategories = courseGradingCriterias.Any(gradingCriteria => gradingCriteria.isCategory && !gradingCriteria.IsFinalScore());
        foreach (GradingCriteria gradingCriteria in courseGradingCriterias)
        {
            // Same filter as StudentPerformanceViewModel.LoadCells, so header i+6 sits above cell i.
            if (!gradingCriteria.isCategory && (!_settingsService.ShowAllGrades || _dataService.GetGradingRecords(gradingCriteria).Count <= 0))
                continue;

            // A criterion that gets this far is a category, or ShowAllGrades is on and the
            // criterion has at least one record.
            var header = _requestScopeFactory.CreateStudentPerformanceHeader(StudentPerformanceCellType.Grade, gradingCriteria.title);
            header.Course = _course;
            header.GradingCriteria = gradingCriteria;
            header.HasCategories = hasCategories;
            header.Color = _course.courseColor;
            // Categories are drawn at full opacity and other criteria at 0.6.
            header.Opacity = gradingCriteria.isCategory ? 1 : 0.6;
            headers.Add(header);
        }

        // Assigned at the end, so the binding receives one finished collection.
        HeaderItems = headers;
    }

    public void ReloadCells()
    {
        // Nothing to do before the first load.
        if (_sortedStudents == null) return;

        foreach (var student in _sortedStudents) student.LoadCells();
    }

    public void UpdateGrades()
    {
        // Headers are rebuilt first, because a grade change can add or remove a criterion's column
        // under ShowAllGrades.
        LoadHeaderCells();
        ReloadCells();
        if (_sortedStudents == null) return;

        foreach (var student in _sortedStudents) student.UpdateGradesText();
    }

    /// <summary>
    /// Recounts the attendances of the student the changed attendance belongs to.
    /// </summary>
    public Task AttendanceChanged(AttendanceChangedMessage msg)
    {
        // Only rows already loaded are searched, so a message for a student who is not in the
        // table is ignored.
        var student = _sortedStudents?.FirstOrDefault(student => student.Student.id == msg.StudentId);
        if (student == null) return Task.CompletedTask;

        // Runs on a worker thread, and the returned task ends when the recount is done.
        return Task.Run(student.LoadAttendances);
    }

    /// <summary>
    /// Rebuilds the row of one student after its grades changed.
    /// </summary>
    public void UpdateStudentGrades(Student student)
    {
        if (_sortedStudents == null) return;

        // ToList is needed for FindIndex, which the observable collection lacks.
        int index = _sortedStudents.ToList().FindIndex(row => row.Student.id == student.id);
        if (index < 0) return;

        IList<GradingCriteria> courseGradingCriterias = _dataService.GetGradingCriterias(_course);
        CourseMembership courseMembership = _dataService.GetCourseMembership(_course, student);
        var gradeCache = courseGradingCriterias
            .Select(gradingCriteria => (gradingCriteria, _dataService.GetGradingRecord(gradingCriteria, courseMembership), _dataService.GetGradingKey(gradingCriteria)))
            .ToList();
        // The new row keeps the old row's student object and its position, and the table is not
        // sorted again.
        var row = _requestScopeFactory.CreateStudentPerformance(_course, _sortedStudents[index].Student, courseMembership, courseGradingCriterias, gradeCache);
        row.LoadAttendances();
        row.LoadCells();
        // Replacing by index makes the collection report a single replace, so only that row
        // updates.
        _sortedStudents[index] = row;
    }

    /// <summary>
    /// Grades every student of the table in one grading criterion, one dialog after the other;
    /// the dialog's next/previous buttons move through the students, closing it ends the run.
    /// </summary>
    public async Task PerformBatchGrading(Course course, GradingCriteria gradingCriteria)
    {
        // Runs only for this table's course, and only when rows exist.
        if (course.id != _course.id || _sortedStudents == null || !_sortedStudents.Any()) return;

        // The student ids are sent in table order.
        List<PrepareBatchGradeStudent> students = await _commandService.PrepareBatchGrading(course.id, gradingCriteria.id,
            _sortedStudents.Select(student => student.Student.id).ToList());

        var grades = students.Select(student =>
        {
            var grade = _requestScopeFactory.CreateStudentInCourseAppointmentGrade(course, student.Appointment, student.Student,
                student.Attendance, student.GradingCriteria, student.GradingRecord, student.CourseMembership);
            grade.AllowNavigation = true;
            return grade;
        }).ToList();

        // With three dialogs, pressing Next three times takes the index to 3 and ends the loop.
        // Previous on the first dialog takes it to -1 and ends it. Unknown, from a dialog closed
        // without any action, stops the loop at once.
        int index = 0;
        while (index >= 0 && index < grades.Count)
        {
            ChooseGradeResult result = await grades[index].ExecuteChooseGradeCommandAsync();
            // After a grade or remark was saved the result stays Changed, so closing that dialog
            // still advances to the next student.
            if (result == ChooseGradeResult.Previous) index--;
            else if (result == ChooseGradeResult.Next || result == ChooseGradeResult.Changed) index++;
            else break;
        }

        // The table reloads only if at least one dialog saved or deleted something.
        if (grades.Any(grade => grade.IsModified))
        {
            await LoadStudents(true);
        }
    }
}
