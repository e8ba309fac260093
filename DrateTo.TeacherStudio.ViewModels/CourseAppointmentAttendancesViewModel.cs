/*
 * Shows one attendance row for each student of a course in a single lesson, either as a list or on
 * the seating plan. LoadAsync and UpdateAsync fetch the attendances off the UI thread and replace
 * the whole collection. AddStudent and RemoveStudent patch that collection when course membership
 * changes. UpdateSelectedItem swaps in another appointment and reloads. The seating-plan switch
 * and the zoom factor live in the settings service, which the grading facet also reads.
 * ToggleShowSeatingPlanMessage announces when this view flips the switch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
/// The attendance facet of a lesson (AttendancesView): one EditAttendanceViewModel a student, as a
/// list or placed on the seating plan.
/// </summary>
public class CourseAppointmentAttendancesViewModel : FacetteItemViewModel
{
    /// <summary>
    /// Bounds of the seating-plan zoom: ChangeZoom clamps into them, and the zoom commands disable
    /// themselves at them.
    /// </summary>
    private const float MinZoom = 0.5f;
    private const float MaxZoom = 3f;

    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly INavigationService _navigationService;
    private readonly IContentDialogService _contentDialogService;

    /// <summary>
    /// Set by Init, which has to run before LoadAsync or any command.
    /// </summary>
    private Course _course = null!;
    private Appointment _appointment = null!;
    /// <summary>
    /// Starts empty, so HasStudents is false before the first load.
    /// </summary>
    private ObservableCollection<EditAttendanceViewModel> _attendances = new();

    private RelayCommand? _editSeatingPlanCommand;
    private AsyncRelayCommand? _addStudentCommand;
    private RelayCommand? _zoomInCommand;
    private RelayCommand? _zoomOutCommand;
    private AsyncRelayCommand? _showHelpCommand;

    public CourseAppointmentAttendancesViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory,
        ITeacherStudioSettingsService settingsService, INavigationService navigationService,
        IContentDialogService contentDialogService)
    {
        _dataService = dataService;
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

    public string Title => _course.title;

    public ObservableCollection<EditAttendanceViewModel> Attendances
    {
        get => _attendances;
        private set
        {
            SetProperty(ref _attendances, value);
            // The count-based flags derive from the collection, so replacing the collection has to
            // raise them as well.
            OnPropertyChanged(nameof(HasStudents));
            OnPropertyChanged(nameof(HasNoStudents));
        }
    }

    public bool HasStudents => Attendances.Count > 0;

    public bool HasNoStudents => !HasStudents;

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
    /// Read from the settings on every access; ChangeZoom writes the new value back there.
    /// </summary>
    public double Zoom => _settingsService.SeatingPlanAttendanceZoomFactor;

    public override async Task LoadAsync()
    {
        // IsLoaded is set only after the collection is in place.
        Attendances = await GetAttendances();
        IsLoaded = true;
    }

    public async Task UpdateAsync()
    {
        Attendances = await GetAttendances();
    }

    public override void UpdateSelectedItem(Model? selectedItem)
    {
        // Other model types and the current appointment are ignored, so reselecting the same
        // lesson does not reload.
        if (selectedItem is not Appointment appointment || appointment.id == _appointment.id) return;

        _appointment = appointment;
        // The reload is not awaited; its result arrives later and replaces Attendances.
        _ = UpdateAsync();
    }

    /// <summary>
    /// Adds the row of a student who joined the course, unless it is there already.
    /// </summary>
    public void AddStudent(Student student)
    {
        // Matched by student id, so adding the same student a second time is ignored.
        if (Attendances.Any(attendance => attendance.Student.id == student.id)) return;

        // Adding to the collection does not raise the count-based flags, so they are raised below.
        Attendances.Add(CreateAttendance(student, _dataService.GetAttendance(_course, student, _appointment)));
        OnPropertyChanged(nameof(HasStudents));
        OnPropertyChanged(nameof(HasNoStudents));
    }

    public void RemoveStudent(Student student)
    {
        var attendance = Attendances.FirstOrDefault(attendance_ => attendance_.Student.id == student.id);
        // A student without a row is ignored.
        if (attendance == null) return;

        Attendances.Remove(attendance);
        OnPropertyChanged(nameof(HasStudents));
        OnPropertyChanged(nameof(HasNoStudents));
    }

    /// <summary>
    /// The setting may have been switched elsewhere (ToggleShowSeatingPlanMessage).
    /// </summary>
    public void UpdateSeatingPlanState()
    {
        // Both values are read from the settings, so raising them makes the view re-read the
        // switch.
        OnPropertyChanged(nameof(ShowSeatingPlan));
        OnPropertyChanged(nameof(SeatingPlanToggleText));
    }

    public RelayCommand EditSeatingPlanCommand => _editSeatingPlanCommand ??= new RelayCommand(() =>
        _navigationService.Navigate("Views.EditSeatingPlanView", _course.id));

    public AsyncRelayCommand AddStudentCommand => _addStudentCommand ??= new AsyncRelayCommand(() =>
        Commands.AddStudentCommandExecute(_requestScopeFactory.CreateAddStudentToCourse(_course), _contentDialogService));

    /// <summary>
    /// Shows the attendance legend ("AttendanceLegendTemplate").
    /// </summary>
    public AsyncRelayCommand ShowHelpCommand => _showHelpCommand ??= new AsyncRelayCommand(() =>
        _contentDialogService.ShowAsync(this, Resources.AttendanceLegend, "AttendanceLegendTemplate", Resources.Close));

    /// <summary>
    /// Steps are 0.1. CanExecute checks the value before the step, so at 2.95 ZoomIn is still
    /// enabled and the result is clamped to 3.0.
    /// </summary>
    public RelayCommand ZoomInCommand => _zoomInCommand ??= new RelayCommand(() => ChangeZoom(0.1f), () => Zoom < MaxZoom);

    public RelayCommand ZoomOutCommand => _zoomOutCommand ??= new RelayCommand(() => ChangeZoom(-0.1f), () => Zoom > MinZoom);

    private void ChangeZoom(float delta)
    {
        // Clamp keeps the factor between 0.5 and 3: for example, 0.55 minus 0.1 gives 0.45, which
        // becomes 0.5.
        _settingsService.SeatingPlanAttendanceZoomFactor =
            Math.Clamp(_settingsService.SeatingPlanAttendanceZoomFactor + delta, MinZoom, MaxZoom);
        OnPropertyChanged(nameof(Zoom));
        // Both commands re-check CanExecute, so their buttons enable or disable at the bounds.
        ZoomInCommand.NotifyCanExecuteChanged();
        ZoomOutCommand.NotifyCanExecuteChanged();
    }

    private Task<ObservableCollection<EditAttendanceViewModel>> GetAttendances()
    {
        // Course and appointment are captured as locals before Task.Run.
        var course = _course;
        var appointment = _appointment;
        // Data access and row creation run on a thread-pool thread; the awaiting caller assigns
        // the finished collection.
        return Task.Run(() => new ObservableCollection<EditAttendanceViewModel>(
            _dataService.GetAttendances(course, appointment)
                .Select(studentAttendance => CreateAttendance(studentAttendance.Item1, studentAttendance.Item2))));
    }

    private EditAttendanceViewModel CreateAttendance(Student student, Attendance attendance)
    {
        // Each row also gets the student's course membership from the data service.
        return _requestScopeFactory.CreateNewAttendanceEdit(_course, student, _appointment, attendance,
            _dataService.GetCourseMembership(_course, student));
    }
}
