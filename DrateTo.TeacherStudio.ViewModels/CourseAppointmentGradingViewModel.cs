/*
 * Shows the grades given in one lesson of a course: the criteria graded there, and, for the
 * selected criterion, one row per graded student plus an average. UpdateAsync loads the lesson's
 * grade aggregate off the UI thread, rebuilds the criteria list, and keeps the old selection or
 * picks a new one. LoadGrades then builds the student rows from that cached aggregate, while
 * setting SelectedGradingCriteria runs LoadGrades alone. The add and remove methods patch rows and
 * statistics when students or grades change elsewhere. The commands open dialogs to add a grade,
 * add students, grade further students or edit the seating plan.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Course = DrateTo.TeacherStudio.Models.Course;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The grading facet of a lesson (GradesView): the grades given in the lesson, and for the
/// selected one the grade of every student graded in it, as a list or on the seating plan.
/// </summary>
public class CourseAppointmentGradingViewModel : FacetteItemViewModel
{
    /// <summary>
    /// Zoom bounds shared by the zoom commands and ChangeZoom.
    /// </summary>
    private const float MinZoom = 0.5f;
    private const float MaxZoom = 3f;

    private readonly IDataService _dataService;
    private readonly IGradingDataService _gradingDataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly INavigationService _navigationService;
    private readonly IContentDialogService _contentDialogService;

    private Course _course = null!;
    private Appointment _appointment = null!;
    /// <summary>
    /// Cached result of the last UpdateAsync. LoadGrades reads student records from it, so a change
    /// of selection does not query the grades again.
    /// </summary>
    private LessonGradesAggregate? _lessonGrades;
    /// <summary>
    /// Starts empty, so HasGrades is false before the first load.
    /// </summary>
    private ObservableCollection<CourseAppointmentGradeViewModel> _gradingCriterias = new();
    private CourseAppointmentGradeViewModel? _selectedGradingCriteria;
    private ObservableCollection<StudentInCourseAppointmentGradeViewModel> _grades = new();
    /// <summary>
    /// Whether the course has any students at all, not only graded ones.
    /// </summary>
    private bool _hasStudents;
    private string _gradeStatistics = string.Empty;
    /// <summary>
    /// Built once; its commands read SelectedGradingCriteria only when they run, so they follow
    /// later selections.
    /// </summary>
    private List<MenuItemViewModel>? _editGradeMenuItems;

    private AsyncRelayCommand? _addGradeCommand;
    private AsyncRelayCommand? _addStudentCommand;
    private AsyncRelayCommand? _selectStudentsCommand;
    private RelayCommand? _editSeatingPlanCommand;
    private RelayCommand? _zoomInCommand;
    private RelayCommand? _zoomOutCommand;

    public CourseAppointmentGradingViewModel(IDataService dataService, IGradingDataService gradingDataService,
        ICommandService commandService, IRequestScopeFactory requestScopeFactory,
        ITeacherStudioSettingsService settingsService, INavigationService navigationService,
        IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _gradingDataService = gradingDataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _settingsService = settingsService;
        _navigationService = navigationService;
        _contentDialogService = contentDialogService;
    }

    public void Init(Course course, Appointment appointment)
    {
        _course = course;
        _appointment = appointment;
    }

    public Course Course => _course;

    public Appointment Appointment => _appointment;

    public string Title => Resources.Grades;

    public ObservableCollection<CourseAppointmentGradeViewModel> GradingCriterias
    {
        get => _gradingCriterias;
        private set
        {
            SetProperty(ref _gradingCriterias, value);
            // HasGrades reads the count, so replacing the collection has to raise it.
            OnPropertyChanged(nameof(HasGrades));
        }
    }

    public bool HasGrades => _gradingCriterias.Count > 0;

    public CourseAppointmentGradeViewModel? SelectedGradingCriteria
    {
        get => _selectedGradingCriteria;
        set
        {
            // Only a real change reloads the rows; setting the same view model again does nothing.
            // The load is not awaited.
            if (SetProperty(ref _selectedGradingCriteria, value))
            {
                _ = LoadGrades();
            }
        }
    }

    public ObservableCollection<StudentInCourseAppointmentGradeViewModel> Grades
    {
        get => _grades;
        private set => SetProperty(ref _grades, value);
    }

    public bool HasStudents
    {
        get => _hasStudents;
        private set
        {
            SetProperty(ref _hasStudents, value);
            OnPropertyChanged(nameof(HasNoStudents));
        }
    }

    public bool HasNoStudents => !HasStudents;

    public string GradeStatistics
    {
        get => _gradeStatistics;
        private set => SetProperty(ref _gradeStatistics, value);
    }

    public bool ShowSeatingPlan
    {
        get => _settingsService.ShowSeatingPlan;
        set
        {
            // Setting the current value again returns early and sends no
            // ToggleShowSeatingPlanMessage.
            if (_settingsService.ShowSeatingPlan == value) return;

            _settingsService.ShowSeatingPlan = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SeatingPlanToggleText));
            Messenger.Send(new ToggleShowSeatingPlanMessage());
        }
    }

    public string SeatingPlanToggleText => ShowSeatingPlan ? Resources.DisableSeatingPlan : Resources.EnableSeatingPlan;

    /// <summary>
    /// Kept apart from the attendance facet's factor, as SeatingPlanGradesZoomFactor in the
    /// settings.
    /// </summary>
    public double ZoomFactor => _settingsService.SeatingPlanGradesZoomFactor;

    /// <summary>
    /// Edit and delete of the selected grade.
    /// </summary>
    public List<MenuItemViewModel> EditGradeMenuItems => _editGradeMenuItems ??= new List<MenuItemViewModel>
    {
        new(Resources.Edit, new AsyncRelayCommand(async () =>
        {
            // Both menu commands do nothing while no grade is selected.
            if (SelectedGradingCriteria == null) return;
            await SelectedGradingCriteria.ShowEditGradingCategoryDialog();
        })),
        new(Resources.Delete, new AsyncRelayCommand(async () =>
        {
            if (SelectedGradingCriteria == null) return;
            // The grade is deleted in storage, announced, then reloaded. Since the deleted id is
            // gone after the reload, UpdateAsync selects the first remaining grade, or null when
            // none remain.
            await _commandService.DeleteGrading(SelectedGradingCriteria.GradingCriteria.id);
            Messenger.Send(new DeleteGradingCategoryMessage(_course, SelectedGradingCriteria.GradingCriteria));
            await UpdateAsync();
        })),
    };

    /// <summary>
    /// IsLoaded is set only after the criteria and rows are in place.
    /// </summary>
    public override async Task LoadAsync()
    {
        await UpdateAsync();
        IsLoaded = true;
    }

    /// <summary>
    /// Reloads the grades of the lesson and keeps the selected one when it still exists.
    /// </summary>
    public async Task UpdateAsync()
    {
        // The id is remembered before the reload so that the same criterion can be reselected in
        // the new list.
        int? selectedId = _selectedGradingCriteria?.GradingCriteria.id;
        (_lessonGrades, bool hasStudents) = await Task.Run(() =>
            (_gradingDataService.GetGradesInLesson(_course, _appointment), _dataService.GetStudents(_course).Count > 0));
        // Both queries ran on one thread-pool task; the properties are set only after the await.
        HasStudents = hasStudents;

        GradingCriterias = new ObservableCollection<CourseAppointmentGradeViewModel>(_lessonGrades.GradingCriteriaRecords.Select(records =>
        {
            // The parent is looked up only when the criterion has a parent key. Each row also gets
            // the criterion's grading key, which may be null.
            GradingCriteria? parent = records.GradingCriteria.gradingcriteriaFK is int parentId ? _dataService.GetGradingCriteria(parentId) : null;
            return _requestScopeFactory.CreateCourseAppointmentGrade(records.GradingCriteria, parent, _course, _appointment, _dataService.GetGradingKey(records.GradingCriteria));
        }));

        // Set through the field rather than the property, so the setter's LoadGrades does not run
        // here; the call below loads once. For example, if the previous id 7 is gone, the first
        // criterion is chosen, and an empty list leaves null.
        _selectedGradingCriteria = GradingCriterias.FirstOrDefault(grade => grade.GradingCriteria.id == selectedId) ?? GradingCriterias.FirstOrDefault();
        OnPropertyChanged(nameof(SelectedGradingCriteria));
        await LoadGrades();
    }

    public override void UpdateSelectedItem(Model? selectedItem)
    {
        // Other model types and the current appointment are ignored, so reselecting the same
        // lesson does not reload.
        if (selectedItem is not Appointment appointment || appointment.id == _appointment.id) return;

        _appointment = appointment;
        _ = UpdateAsync();
    }

    /// <summary>
    /// Selects a grade that was just added to the lesson.
    /// </summary>
    public async Task AddGrade(GradingCriteria gradingCriteria)
    {
        await UpdateAsync();
        // After the reload, the new criterion is selected; if it is not in the lesson's list, the
        // current selection stays. Going through the property loads its rows again when the
        // selection actually changes.
        SelectedGradingCriteria = GradingCriterias.FirstOrDefault(grade => grade.GradingCriteria.id == gradingCriteria.id) ?? SelectedGradingCriteria;
    }

    public void AddStudent(Student student)
    {
        // Only the flag changes; a new student gets no grade row until graded.
        HasStudents = true;
    }

    public void RemoveStudent(Student student)
    {
        RemoveStudentGrade(student);
        // Re-counted from the data service, so removing the last student switches to the empty
        // state.
        HasStudents = _dataService.GetStudents(_course).Count > 0;
    }

    /// <summary>
    /// Adds the rows of students just graded in the selected grade.
    /// </summary>
    public async Task AddStudentGrades(IList<Student> students)
    {
        // Without a selected grade there are no rows to add to.
        if (_selectedGradingCriteria == null) return;

        var attendances = _dataService.GetAttendances(_course, _appointment);
        foreach (Student student in students)
        {
            // Students already shown are skipped, so repeated calls add no duplicate rows.
            if (_grades.Any(grade => grade.Student.id == student.id)) continue;

            // Null when the student has no attendance in this lesson.
            Attendance? attendance = attendances.FirstOrDefault(pair => pair.Item1.id == student.id)?.Item2;
            // No record is passed, so CreateGrade looks up the student's grading record for this
            // criterion.
            _grades.Add(CreateGrade(student, attendance, _selectedGradingCriteria.GradingCriteria));
        }

        await UpdateGradeStatistics();
    }

    public void RemoveStudentGrade(Student student)
    {
        var grade = _grades.FirstOrDefault(grade => grade.Student.id == student.id);
        // Statistics are recomputed even when no row was removed.
        if (grade != null) _grades.Remove(grade);
        _ = UpdateGradeStatistics();
    }

    /// <summary>
    /// Average and number of the grades given in the selected grade.
    /// </summary>
    public Task UpdateGradeStatistics()
    {
        // With no selection, default(GradingSystemEnum) is used for the conversion.
        var gradingSystem = _selectedGradingCriteria?.GradingCriteria.gradingsystemFK.GetGradingSystem() ?? default;
        // Only rows that have a grade count; each grade is converted by the grading system into a
        // value that can be averaged.
        var values = _grades.Where(grade => grade.GradingRecord?.grade != null)
            .Select(grade => gradingSystem.GetCalculatableValue(grade.GradingRecord!.grade!.Value)).ToList();

        // For example, calculable values 1, 2 and 2 give "Ø 1.67 (3)" in an English culture; with
        // no graded rows the text is empty.
        GradeStatistics = values.Count == 0
            ? string.Empty
            : $"Ø {values.Average().ToString("0.##", CultureInfo.CurrentCulture)} ({values.Count})";

        // Completes synchronously, so awaiting it adds no delay.
        return Task.CompletedTask;
    }

    public void UpdateSeatingPlanState()
    {
        OnPropertyChanged(nameof(ShowSeatingPlan));
        OnPropertyChanged(nameof(SeatingPlanToggleText));
    }

    public AsyncRelayCommand AddGradeCommand => _addGradeCommand ??= new AsyncRelayCommand(async () =>
    {
        var viewModel = _requestScopeFactory.CreateAddGradeDialog(_course, _appointment);
        // Save and cancel both run the dialog view model's commands; the result is not read here
        // and nothing reloads.
        await _contentDialogService.ShowAsync(viewModel, Resources.GradeNow, "AddGradeDialogTemplate",
            Resources.GradeNow, viewModel.SaveCommand, Resources.Cancel, viewModel.CancelSaveCommand);
    });

    public AsyncRelayCommand AddStudentCommand => _addStudentCommand ??= new AsyncRelayCommand(() =>
        Commands.AddStudentCommandExecute(_requestScopeFactory.CreateAddStudentToCourse(_course), _contentDialogService));

    /// <summary>
    /// Lets the teacher pick students of the course not yet graded in the selected grade and adds
    /// them to it.
    /// </summary>
    public AsyncRelayCommand SelectStudentsCommand => _selectStudentsCommand ??= new AsyncRelayCommand(async () =>
    {
        // Without a selected grade there is nothing to add students to.
        if (_selectedGradingCriteria == null) return;

        var attendances = _dataService.GetAttendances(_course, _appointment);
        // Offers only course students who have no row in the selected grade, each with this
        // lesson's attendance, or null when there is none.
        var selection = new SelectStudentsToGradeViewModel(_dataService.GetStudents(_course)
            .Where(student => !_grades.Any(grade => grade.Student.id == student.id))
            .Select(student => new StudentToGradeViewModel(_requestScopeFactory.CreateStudent(student),
                attendances.FirstOrDefault(pair => pair.Item1.id == student.id)?.Item2)));

        var result = await _contentDialogService.ShowAsync(selection, Resources.ChooseStudents, "SelectStudentsToGradeTemplate",
            Resources.Choose, null, Resources.Cancel, null);
        var selected = selection.SelectedStudents;
        // Continues only for a Confirmed answer with at least one student picked.
        if (result != DialogResult.Confirmed || selected.Count == 0) return;

        // Student ids and attendance ids are parallel lists in the same order; a student without
        // an attendance sends 0.
        await _commandService.GradeAdditionalStudents(selected.Select(student => student.Student.id).ToList(),
            selected.Select(student => student.Attendance?.id ?? 0).ToList(), _course.id,
            _selectedGradingCriteria.GradingCriteria.id, _appointment.id, null);

        // No rows are added here; the message carries the picked students and GradeChange.Add.
        Messenger.Send(new StudentGradeChangedMessage(_course, _selectedGradingCriteria.GradingCriteria,
            selected.Select(student => student.Student).ToList(), GradeChange.Add));
    });

    public RelayCommand EditSeatingPlanCommand => _editSeatingPlanCommand ??= new RelayCommand(() =>
        _navigationService.Navigate("Views.EditSeatingPlanView", _course.id));

    /// <summary>
    /// Steps of 0.1: at 2.95 ZoomIn is still enabled, and the result is clamped to 3.0.
    /// </summary>
    public RelayCommand ZoomInCommand => _zoomInCommand ??= new RelayCommand(() => ChangeZoom(0.1f), () => ZoomFactor < MaxZoom);

    public RelayCommand ZoomOutCommand => _zoomOutCommand ??= new RelayCommand(() => ChangeZoom(-0.1f), () => ZoomFactor > MinZoom);

    private void ChangeZoom(float delta)
    {
        // Clamp keeps the grades factor between 0.5 and 3, for example 0.55 minus 0.1 becomes 0.5.
        _settingsService.SeatingPlanGradesZoomFactor =
            Math.Clamp(_settingsService.SeatingPlanGradesZoomFactor + delta, MinZoom, MaxZoom);
        OnPropertyChanged(nameof(ZoomFactor));
        ZoomInCommand.NotifyCanExecuteChanged();
        // Both commands re-check CanExecute, so their buttons enable or disable at the bounds.
        ZoomOutCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// One row a student graded in the selected grade.
    /// </summary>
    private async Task LoadGrades()
    {
        // The selection is read once, so the rows match the criterion that was selected when
        // loading began.
        var selected = _selectedGradingCriteria;
        var records = selected == null ? null : _lessonGrades?.GradingCriteriaRecords.FirstOrDefault(r => r.GradingCriteria.id == selected.GradingCriteria.id);
        // No selection, or a criterion missing from the cached aggregate, empties the rows and the
        // statistics.
        if (selected == null || records == null)
        {
            Grades = new ObservableCollection<StudentInCourseAppointmentGradeViewModel>();
            await UpdateGradeStatistics();
            return;
        }

        // Attendances are fetched off the UI thread; each row gets its student's attendance, or
        // null.
        var attendances = await Task.Run(() => _dataService.GetAttendances(_course, _appointment));
        // Only students whose record in the aggregate is not null get a row.
        Grades = new ObservableCollection<StudentInCourseAppointmentGradeViewModel>(records.StudentRecords
            .Where(pair => pair.Value != null)
            .Select(pair => CreateGrade(pair.Key, attendances.FirstOrDefault(a => a.Item1.id == pair.Key.id)?.Item2, selected.GradingCriteria, pair.Value)));
        await UpdateGradeStatistics();
    }

    private StudentInCourseAppointmentGradeViewModel CreateGrade(Student student, Attendance? attendance, GradingCriteria gradingCriteria, GradingRecord? gradingRecord = null)
    {
        CourseMembership courseMembership = _dataService.GetCourseMembership(_course, student);
        // Rows from the aggregate already carry their record, so only students added later need
        // this lookup.
        gradingRecord ??= _dataService.GetGradingRecord(gradingCriteria, courseMembership);
        return _requestScopeFactory.CreateStudentInCourseAppointmentGrade(_course, _appointment, student, attendance!, gradingCriteria, gradingRecord, courseMembership);
    }
}
