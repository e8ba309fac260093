/*
 * Searches students, courses and appointments for a query string and exposes the matches as
 * observable collections, with flags saying which groups have results. Setting Query lowercases
 * the text. When the text changed, it reloads all three lists from the data service and rebuilds
 * the filtered collections by case-insensitive substring matching. GetSearchSuggestions goes
 * through the same path and turns the current matches into display strings.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class SearchViewModel : ObservableObject
{
	private readonly IDataService _dataService;
	private readonly INavigationService _navigationService;
	private readonly IRequestScopeFactory _requestScopeFactory;
	private string? _query;
	private ObservableCollection<StudentViewModel> _filteredStudents;
	private ObservableCollection<CourseViewModel> _filteredCourses;
	private ObservableCollection<AppointmentViewModel> _filteredAppointments;

	public SearchViewModel(IDataService dataService, INavigationService navigationService, IRequestScopeFactory requestScopeFactory)
	{
		_dataService = dataService;
		_navigationService = navigationService;
		_requestScopeFactory = requestScopeFactory;

		Students = new ObservableCollection<StudentViewModel>();
		Courses = new ObservableCollection<CourseViewModel>();
		Appointments = new ObservableCollection<AppointmentViewModel>();
		FilteredStudents = new ObservableCollection<StudentViewModel>();
		FilteredCourses = new ObservableCollection<CourseViewModel>();
		FilteredAppointments = new ObservableCollection<AppointmentViewModel>();
	}

	/// <summary>
	/// Unfiltered copies, refilled on each non-empty search; the filtered collections are built
	/// from them.
	/// </summary>
	public ObservableCollection<StudentViewModel> Students { get; private set; }
	public ObservableCollection<CourseViewModel> Courses { get; private set; }
	public ObservableCollection<AppointmentViewModel> Appointments { get; private set; }

	public string? Query
	{
		get
		{
			return _query;
		}
		set
		{
			// The comparison uses the lowercased value. So "Max" after "max" stores the same text
			// and triggers no search, while "max" after "ma" does.
			var newValueSameAsOld = _query == value.ToLower();

			SetProperty(ref _query, value.ToLower());
			if (!newValueSameAsOld)
			{
				PerformSearch();
			}
		}
	}

	/// <summary>
	/// Computed from the filtered counts and has no setter, so PerformSearch raises its change
	/// notification explicitly.
	/// </summary>
	public bool HasResults => HasStudents || HasCourses || HasAppointments;
	public ObservableCollection<StudentViewModel> FilteredStudents
	{
		get => _filteredStudents;
		set => SetProperty(ref _filteredStudents, value);
	}
	public ObservableCollection<CourseViewModel> FilteredCourses
	{
		get => _filteredCourses;
		set => SetProperty(ref _filteredCourses, value);
	}
	public ObservableCollection<AppointmentViewModel> FilteredAppointments
	{
		get => _filteredAppointments;
		set => SetProperty(ref _filteredAppointments, value);
	}

	public bool HasStudents => _filteredStudents.Count > 0;
	public bool HasCourses => _filteredCourses.Count > 0;
	public bool HasAppointments => _filteredAppointments.Count > 0;

	private void PerformSearch()
	{
		// Every non-empty query reloads all students, courses and appointments from the data
		// service before filtering, so results reflect the current data, not a cached set.
		if (!string.IsNullOrEmpty(_query))
		{
			Students.Clear();
			foreach (var student in _dataService.GetStudents(""))
				Students.Add(_requestScopeFactory.CreateStudent(student));

			Courses.Clear();
			foreach (var course in _dataService.GetCourses(false, false))
				Courses.Add(_requestScopeFactory.CreateCourse(course));

			Appointments.Clear();
			foreach (var appointment in _dataService.GetAppointments())
				Appointments.Add(_requestScopeFactory.CreateAppointment(appointment));

			// Assigned to the fields directly, so no notification is raised until the calls at the
			// end of the method.
			_filteredStudents = new ObservableCollection<StudentViewModel>(
				Students.Where(student => student.DisplayName.ToLower().Contains(_query, System.StringComparison.OrdinalIgnoreCase)));
			_filteredCourses = new ObservableCollection<CourseViewModel>(
				Courses.Where(course => course.Title.Contains(_query, System.StringComparison.OrdinalIgnoreCase)));

			FilteredAppointments ??= new ObservableCollection<AppointmentViewModel>();

			// Appointments are collected in three passes: title matches first, then
			// short-description matches, then long-description matches.
			List<AppointmentViewModel> filteredAppointments = [];

			filteredAppointments.AddRange(Appointments.Where(
						appointment => !string.IsNullOrEmpty(appointment.Title) && appointment.Title.Contains(_query, System.StringComparison.OrdinalIgnoreCase)));
			filteredAppointments.AddRange(Appointments.Where(
						appointment => !string.IsNullOrEmpty(appointment.DescriptionShort) && appointment.DescriptionShort.Contains(_query, System.StringComparison.OrdinalIgnoreCase)));
			filteredAppointments.AddRange(Appointments.Where(
						appointment => !string.IsNullOrEmpty(appointment.DescriptionLong) && appointment.DescriptionLong.Contains(_query, System.StringComparison.OrdinalIgnoreCase)));

			// Distinct drops a repeat of an appointment instance that matched in more than one
			// field, keeping its first position.
			FilteredAppointments = new ObservableCollection<AppointmentViewModel>(
					filteredAppointments
						.Distinct());

		}
		else
		{
			// An empty query clears the current results in place, while the unfiltered lists keep
			// the data of the last search.
			_filteredStudents.Clear();
			_filteredCourses.Clear();
			_filteredAppointments.Clear();
		}

		OnPropertyChanged(nameof(HasStudents));
		OnPropertyChanged(nameof(HasCourses));
		OnPropertyChanged(nameof(HasAppointments));
		OnPropertyChanged(nameof(HasResults));
		OnPropertyChanged(nameof(FilteredStudents));
		OnPropertyChanged(nameof(FilteredCourses));
		OnPropertyChanged(nameof(FilteredAppointments));
	}

	public IList<string> GetSearchSuggestions(string query)
	{
		List<string> suggestions = [];
		// Setting Query runs the search only when the lowercased text changed; otherwise the
		// previous matches are reused.
		Query = query;

		suggestions.AddRange(
			FilteredStudents.Select(student => student.FirstName + " " + student.LastName));
		suggestions.AddRange(
			FilteredCourses.Select(course => course.Title));
		// Each appointment is labelled by its title, else its short description, else its long
		// description.
		suggestions.AddRange(
			FilteredAppointments.Select(
				appointment => !string.IsNullOrEmpty(appointment.Title) ? appointment.Title :
				!string.IsNullOrEmpty(appointment.DescriptionShort) ? appointment.DescriptionShort :
						appointment.DescriptionLong));

		return suggestions;
	}
}
