/*
 * Holds the shared input state for dialogs that create a checklist for a course: course, date and
 * title, plus flags that show or hide each input. Init decides whether the user must pick a course
 * or a given course is fixed. The course list is loaded lazily from the data service and sorted by
 * title. Changes to course or title re-evaluate SaveCommand, whose action derived classes supply
 * and whose enabled state they can extend.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public abstract class AddCoreChecklistViewModel : ObservableObject
{
    private readonly IDataService _dataService;
    private readonly IDispatcherService _dispatcherService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICommandService _commandService;

    private string? _title;
    private DateTime _selectedDate;
    private ObservableCollection<CourseViewModelBase> _courses;
    private ObservableObject? _selectedCourse;
    private bool _showCourseSelection;

    public AddCoreChecklistViewModel(IDataService dataService, IDispatcherService dispatcherService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
    {
        _dataService = dataService;
        _dispatcherService = dispatcherService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;

        _selectedDate = DateTime.Today;
    }

    /// <summary>
    /// With no course, the picker is shown and the first listed course is preselected, or null if
    /// there are none. Otherwise the given course is wrapped in a new view model and the picker
    /// stays hidden.
    /// </summary>
    public virtual void Init(Course? course)
    {
        if (course == null)
        {
            ShowCourseSelection = true;
            SelectedCourse = Courses.FirstOrDefault();
        }
        else
        {
            SelectedCourse = _requestScopeFactory.CreateCourse(course);
        }
    }

    public ICommandService CommandService => _commandService;
    public IDataService DataService => _dataService;
    public IRequestScopeFactory RequestScopeFactory => _requestScopeFactory;
    public bool ShowCourseSelection
    {
        get => _showCourseSelection;
        set => SetProperty(ref _showCourseSelection, value);
    }
    private bool _showDateSelection = true;
    public bool ShowDateSelection
    {
        get => _showDateSelection;
        set => SetProperty(ref _showDateSelection, value);
    }
    private bool _showTitle = true;
    public bool ShowTitle
    {
        get => _showTitle;
        set => SetProperty(ref _showTitle, value);
    }

    public ObservableObject? SelectedCourse
    {
        // Reading the property selects the first course when none is set. CanSaveCommand reads the
        // field instead, so saving stays disabled until a course is set or this getter has run.
        get => _selectedCourse ?? (_selectedCourse = Courses.FirstOrDefault());
        set
        {
            // The same reference counts as no change, so SaveCommand is not re-queried.
            if (_selectedCourse == value) return;

            SetProperty(ref _selectedCourse, value);
            SaveCommand.NotifyCanExecuteChanged();
        }
    }

    public string? Title
    {
        get => _title;
        set
        {
            SetProperty(ref _title, value);
            SaveCommand.NotifyCanExecuteChanged();
        }
    }

    /// <summary>
    /// The time part is dropped on both set and get, so callers always see midnight of the chosen
    /// day.
    /// </summary>
    public DateTime SelectedDate
    {
        get => _selectedDate.Date;
        set => SetProperty(ref _selectedDate, value.Date);
    }

	public virtual ObservableCollection<CourseViewModelBase> Courses
	{
		get
		{
			// The list is built on first access only, so later changes in the data service do not
			// reach it.
			if (_courses == null)
			{
				_courses = new();

                foreach (var course in _dataService.GetCourses(false, false).OrderBy(course => course.title, new NaturalSortComparer<string>(true)))
				{
					_courses.Add(_requestScopeFactory.CreateCourse(course));
				}
			}

			return _courses;
		}
	}

	private RelayCommand? _saveCommand;
    public RelayCommand SaveCommand => _saveCommand ??=
        new RelayCommand(SaveCommandExecute, CanSaveCommand);

    protected abstract void SaveCommandExecute();

    /// <summary>
    /// Saving needs a course and a non-empty title; derived classes may add conditions by
    /// overriding this.
    /// </summary>
    protected virtual bool CanSaveCommand()
    {
        return _selectedCourse != null && !string.IsNullOrEmpty(_title);
    }

    private async Task<ObservableCollection<CourseViewModel>> GetCourses()
    {
        List<Course>? courses = null;

        await Task.Run(() =>
        {
            courses = _dataService.GetCourses(false, false).ToList();
        });

        return new ObservableCollection<CourseViewModel>(
            courses
                .OrderBy(course => course.title, new NaturalSortComparer<string>(true))
                .Select(course => _requestScopeFactory.CreateCourse(course))
                .ToList());
    }
}
