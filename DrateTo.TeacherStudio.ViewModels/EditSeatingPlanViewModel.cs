/*
 * Edits which seat each student of a course has. Init sets the course, and Load reads the
 * students, their course memberships and the stored seating plan. Load gives each student view
 * model its Seat as a (column, row) tuple and sorts it into the seated or unseated list.
 * SaveCommand turns every non-null Seat back into a Seat row keyed by membership id, stores the
 * plan, broadcasts SeatingPlanUpdatedMessage and navigates back. The two selection properties
 * clear each other, so at most one side holds a selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The seating plan editor of a course (EditSeatingPlanView): students are placed on seats by the
/// view's SeatControls, which set StudentInCourseViewModel.Seat (column, row); SaveCommand stores
/// every seated student's seat and tells the lesson's views (SeatingPlanUpdatedMessage).
/// </summary>
public class EditSeatingPlanViewModel : ObservableObject
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly INavigationService _navigationService;
    private readonly IMessageBoxService _messageBoxService;

    private Course _course = null!;
    /// <summary>
    /// Maps each student view model from the latest Load to its membership. SaveCommand needs it to
    /// find the membership id.
    /// </summary>
    private readonly Dictionary<StudentInCourseViewModel, CourseMembership> _memberships = new();
    private List<StudentInCourseViewModel> _students = new();
    private ObservableCollection<StudentInCourseViewModel> _seatedStudents = new();
    private ObservableCollection<StudentInCourseViewModel> _unseatedStudents = new();
    private StudentInCourseViewModel? _selectedSeatedStudent;
    private StudentInCourseViewModel? _selectedUnseatedStudent;
    private AsyncRelayCommand? _saveCommand;
    private RelayCommand? _cancelCommand;
    private AsyncRelayCommand? _helpCommand;

    public EditSeatingPlanViewModel(IDataService dataService, ICommandService commandService,
        IRequestScopeFactory requestScopeFactory, INavigationService navigationService,
        IMessageBoxService messageBoxService)
    {
        _messageBoxService = messageBoxService;
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _navigationService = navigationService;
    }

    public void Init(Course course)
    {
        _course = course;
    }

    public Course Course => _course;

    public List<StudentInCourseViewModel> Students
    {
        get => _students;
        private set => SetProperty(ref _students, value);
    }

    public ObservableCollection<StudentInCourseViewModel> SeatedStudents
    {
        get => _seatedStudents;
        private set => SetProperty(ref _seatedStudents, value);
    }

    public ObservableCollection<StudentInCourseViewModel> UnseatedStudents
    {
        get => _unseatedStudents;
        private set => SetProperty(ref _unseatedStudents, value);
    }

    public StudentInCourseViewModel? SelectedSeatedStudent
    {
        get => _selectedSeatedStudent;
        set
        {
            SetProperty(ref _selectedSeatedStudent, value);
            // Only a non-null pick clears the other side, so the two setters don't keep resetting
            // each other.
            if (value != null) SelectedUnseatedStudent = null;
        }
    }

    /// <summary>
    /// Chosen in the list of students without a seat; the next tapped seat takes it.
    /// </summary>
    public StudentInCourseViewModel? SelectedUnseatedStudent
    {
        get => _selectedUnseatedStudent;
        set
        {
            if (_selectedSeatedStudent != null && value != null)
            {
                // Also turns off the seated student's own IsSelected flag, not only the selection.
                _selectedSeatedStudent.IsSelected = false;
                SelectedSeatedStudent = null;
            }

            SetProperty(ref _selectedUnseatedStudent, value);
        }
    }

    /// <summary>
    /// Reads the course's students and its stored seats.
    /// </summary>
    public async Task Load()
    {
        // Copied into a local so the background work uses the course as it was when Load started.
        var course = _course;
        // The data-service calls run on a thread-pool thread. Everything after the await builds
        // the collections from their results.
        var (students, seats) = await Task.Run(() =>
        {
            var students_ = _dataService.GetStudents(course)
                .Select(student => (ViewModel: _requestScopeFactory.CreateStudentInCourse(student, course),
                    Membership: _dataService.GetCourseMembership(course, student)))
                .ToList();
            return (students_, _dataService.LoadSeatingPlan(course));
        });

        // Cleared because each Load creates new view models, and old keys would otherwise stay.
        _memberships.Clear();
        var seated = new ObservableCollection<StudentInCourseViewModel>();
        var unseated = new ObservableCollection<StudentInCourseViewModel>();
        foreach (var (viewModel, membership) in students)
        {
            _memberships[viewModel] = membership;
            // A stored seat counts only when it belongs to this membership and has both column and
            // row. With several matches the first wins, and a half-filled seat leaves the student
            // unseated.
            var seat = seats.FirstOrDefault(seat_ => seat_.courseMembershipFK == membership.id && seat_.column.HasValue && seat_.row.HasValue);
            if (seat != null)
            {
                // Item1 is the column and Item2 the row; for example, column 3, row 1 becomes (3,
                // 1).
                viewModel.Seat = new Tuple<int, int>(seat.column!.Value, seat.row!.Value);
                seated.Add(viewModel);
            }
            else
            {
                viewModel.Seat = null!;
                unseated.Add(viewModel);
            }
        }

        // Each assignment goes through SetProperty, so bound lists are replaced as a whole and
        // raise PropertyChanged.
        Students = students.Select(student => student.ViewModel).ToList();
        SeatedStudents = seated;
        UnseatedStudents = unseated;
    }

    public void DeselectAllStudents()
    {
        foreach (var student in Students)
        {
            student.IsSelected = false;
        }

        SelectedSeatedStudent = null;
        SelectedUnseatedStudent = null;
    }

    /// <summary>
    /// Stores the seat of every student that has one and leaves the page.
    /// </summary>
    public AsyncRelayCommand SaveCommand => _saveCommand ??= new AsyncRelayCommand(async () =>
    {
        // Reads Seat from Students rather than SeatedStudents. Every entry has a membership key
        // because Students and _memberships are both filled by Load. Before Load, the list sent is
        // empty.
        var seats = Students
            .Where(student => student.Seat != null)
            .Select(student => new Seat
            {
                courseMembershipFK = _memberships[student].id,
                column = student.Seat.Item1,
                row = student.Seat.Item2
            })
            .ToList();
        await _commandService.UpdateSeatingPlan(_course.id, seats);
        // ObservableObject has no Messenger property, so the default weak-reference messenger is
        // used directly. It runs only after the store call has finished, and navigation follows.
        WeakReferenceMessenger.Default.Send(new SeatingPlanUpdatedMessage());
        _navigationService.GoBack();
    });

    public AsyncRelayCommand HelpCommand => _helpCommand ??= new AsyncRelayCommand(() =>
        _messageBoxService.ShowAsync(Resources.EditSeatingPlanHelp, Resources.Help));

    /// <summary>
    /// Leaves without storing anything, so seat changes made on the view models are not written.
    /// </summary>
    public RelayCommand CancelCommand => _cancelCommand ??= new RelayCommand(() => _navigationService.GoBack());
}
