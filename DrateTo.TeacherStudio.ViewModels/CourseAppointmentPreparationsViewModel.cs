using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Course = DrateTo.TeacherStudio.Models.Course;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The preparations facet of a lesson (PreparationsView): the lesson's to-do list and its notes
/// (Appointment.preparations).
/// </summary>
public class CourseAppointmentPreparationsViewModel : FacetteItemViewModel
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IContentDialogService _contentDialogService;

    /// <summary>
    /// Init must run before LoadAsync, Notes or the add command are used.
    /// </summary>
    private Course _course = null!;
    private Appointment _appointment = null!;
    private TodoListViewModel? _todoList;
    private bool _isEditing;
    private AsyncRelayCommand? _addCommand;

    public CourseAppointmentPreparationsViewModel(IDataService dataService, ICommandService commandService,
        IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
    }

    public void Init(Course course, Appointment appointment)
    {
        _course = course;
        _appointment = appointment;
    }

    public TodoListViewModel? TodoList
    {
        get => _todoList;
        private set
        {
            SetProperty(ref _todoList, value);
            OnPropertyChanged(nameof(HasItems));
            OnPropertyChanged(nameof(IsEmpty));
        }
    }

    /// <summary>
    /// False both when no list exists and when the list has no items, so IsEmpty covers both cases.
    /// </summary>
    public bool HasItems => TodoList != null && TodoList.Items.Any();

    public bool IsEmpty => !HasItems;

    public bool IsEditing
    {
        get => _isEditing;
        set => SetProperty(ref _isEditing, value);
    }

    /// <summary>
    /// The lesson's preparation notes; saved on set.
    /// </summary>
    public string? Notes
    {
        get => _appointment.preparations;
        set
        {
            if (_appointment.preparations == value) return;

            // The note is written into the local appointment at once, and the save runs without
            // being awaited.
            _appointment.preparations = value!;
            OnPropertyChanged();
            _ = _commandService.ChangeLessonPreparations(_appointment.id, value!);
        }
    }

    /// <summary>
    /// Adds the lesson's to-do list ("AddTodoListDialogTemplate"); the facet reloads once the list is stored.
    /// </summary>
    public AsyncRelayCommand AddCommand => _addCommand ??= new AsyncRelayCommand(async () =>
    {
        var addPreparationList = _requestScopeFactory.CreateAddPreparationList(_course, _appointment);
        // A new handler is attached to each new dialog view model, so every completed save
        // triggers one reload.
        addPreparationList.Saved += (_, _) => _ = LoadAsync();
        await _contentDialogService.ShowAsync(addPreparationList, Resources.AddPreparations,
            "AddTodoListDialogTemplate", Resources.Add, addPreparationList.SaveCommand, Resources.Cancel, null);
    });

    public override async Task LoadAsync()
    {
        // The appointment is captured first, so a selection change during the background read does
        // not change which lesson is read.
        var appointment = _appointment;
        var checklist = await Task.Run(() => _dataService.GetTodoList(appointment));
        if (checklist == null)
        {
            TodoList = null;
        }
        else
        {
            var todoList = _requestScopeFactory.CreateTodoList(checklist, _course);
            await todoList.DispatchLoadItems();
            TodoList = todoList;
        }

        OnPropertyChanged(nameof(Notes));
        IsLoaded = true;
    }

    public override void UpdateSelectedItem(Model? selectedItem)
    {
        if (selectedItem is not Appointment appointment || appointment.id == _appointment.id) return;

        // The list's copy is replaced by the stored appointment when the data service has one.
        _appointment = _dataService.GetAppointment(appointment.id) ?? appointment;
        IsEditing = false;
        _ = LoadAsync();
    }
}
