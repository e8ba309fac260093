/*
 * Backs a dialog that records a grade for a course appointment. It either adds a new grade under a
 * chosen grading category or continues an existing grading criterion for students not yet graded.
 * Init and SelectedCourseChanged load the category tree, the cached student list, the grades that
 * can be continued and the grading keys. The mode commands switch between new and continue mode,
 * and each switch clears the chosen students. Students are chosen through a content dialog;
 * PerformSave sends their ids to the command service, keeps the resulting criterion and stores the
 * category id in settings, and SendUpdates broadcasts that criterion through the messenger.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class AddGradeDialogViewModel : AddImplicitAppointmentCreationDialogViewModel {
	private readonly ITeacherStudioSettingsService _settingsService;
	private readonly IMessageBoxService _messageBoxService;
	private readonly IContentDialogService _contentDialogService;
	private GradingCategoryViewModel _selectedCategory;
	private ObservableCollection<GradingCategoryViewModel> _categories;
	private string _title;
	private GradingTreeViewModel _tree;
	private Course _course;
	private Appointment _appointment;
	private GradingCriteria _addedGradingCriteria;
	private List<StudentViewModel> _selectedStudents;
	private IEnumerable<StudentViewModel> _students;
	
	/// <summary>
	/// Lets only one LoadGradesToContinue run at a time, since Init and SelectedCourseChanged both
	/// start it and each clears and refills the same collection.
	/// </summary>
	private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1);
	private ObservableCollection<GradeToContinueViewModel> _gradesToContinue;
	private bool _isInContinueGradeMode;
	private GradeToContinueViewModel _selectedGradeToContinue;
	private bool _gradeMissingStudents;
	private ObservableCollection<GradingKeySelectionViewModel> _gradingKeys;
	private int _maxPoints;
	private GradingKeySelectionViewModel _selectedGradingKey;
	/// <summary>
	/// Starts at 1; the Weight setter keeps it within 0 to 100.
	/// </summary>
	private int _weight = 1;

	public AddGradeDialogViewModel(
		IDataService dataService,
		IRequestScopeFactory requestScopeFactory,
		IModelFactory modelFactory,
		INavigationService navigationService,
		ITeacherStudioSettingsService settingsService,
		IMessageBoxService messageBoxService,
		ICommandService commandService,
		IContentDialogService contentDialogService) : base(dataService, requestScopeFactory, modelFactory, navigationService, commandService) {
		_messageBoxService = messageBoxService;
		_settingsService = settingsService;
		_contentDialogService = contentDialogService;
		_selectedStudents = new List<StudentViewModel>();
		_gradesToContinue = new ObservableCollection<GradeToContinueViewModel>();
	}

	/// <summary>
	/// Restores the category last used when saving and falls back to the first category that
	/// accepts grades; the grading keys load only after the continue list has finished, because the
	/// method awaits in between.
	/// </summary>
	public override async void Init(Course course, Appointment appointment) {
		base.Init(course, appointment);

		SelectedCategory = Categories.FirstOrDefault(category => category.GradingCriteria.id == _settingsService.LastSelectedGradingCategoryId);
		if (SelectedCategory == null || !SelectedCategory.CanAddGrades) {
			SelectedCategory = Categories.FirstOrDefault(category => category.CanAddGrades);
		}
		
		await LoadGradesToContinue();
		LoadGradingKeys();
	}
	[ObservableProperty] private bool showTitleBox = true;

	public ObservableCollection<GradingKeySelectionViewModel> GradingKeys {
		get => _gradingKeys;
		set => SetProperty(ref _gradingKeys, value);
	}

	public GradingKeySelectionViewModel SelectedGradingKey {
		get => _selectedGradingKey;
		set {
			// MaxPoints follows the selection only when it carries a key; a key without maxPoints
			// sets it to 0, and a selection without a key keeps the previous maximum.
			if (SetProperty(ref _selectedGradingKey, value)) {
				if (_selectedGradingKey?.GradingKey != null) {
					MaxPoints = _selectedGradingKey.GradingKey.maxPoints ?? 0;
				}
			}
		}
	}

	public bool GradeMissingStudents {
		get => _gradeMissingStudents;
		set => SetProperty(ref _gradeMissingStudents, value);
	}

	public bool IsInContinueGradeMode {
		get => _isInContinueGradeMode;
		set {
			// The notifications after SetProperty fire even when the value is unchanged, so the
			// selection text, the edit flag and the title box visibility refresh on every
			// assignment.
			SetProperty(ref _isInContinueGradeMode, value);
			OnPropertyChanged(nameof(StudentSelectionDisplayText));
			OnPropertyChanged(nameof(CanEditGrade));
			ShowTitleBox = !value;
		}
	}

	public bool HasGradesToContinue => _gradesToContinue is { Count: > 0 };

	/// <summary>
	/// Editing is blocked only in continue mode when there is nothing to continue.
	/// </summary>
	public bool CanEditGrade => !IsInContinueGradeMode || HasGradesToContinue;

	public string StudentSelectionDisplayText {
		get {
			// While _students is null (not loaded yet) this comparison is false, so the text falls
			// through to the mode checks instead of reporting no students.
			if (_students?.Count() == 0) {
				return Resources.NoStudents;
			} else {
				// In continue mode the count is taken against the selected criterion's
				// not-yet-graded students, e.g. 3 chosen of 7 remaining; with no criterion
				// selected the text is empty.
				if (IsInContinueGradeMode) {
					if (SelectedGradeToContinue != null) {
						return string.Format(Resources.GradeStudentSelection, _selectedStudents.Count,
							SelectedGradeToContinue.ContinueGradeAggregate.NotYetGradedStudents.Count);
					}

					return string.Empty;
				} else if (_selectedStudents.Count == 0) {
					return Resources.GradeAllStudents;
				} else {
					return string.Format(Resources.GradeStudentSelection, _selectedStudents.Count, _students.Count());
				}
			}
		}
	}

	public string Title {
		get => _title;
		set {
			SetProperty(ref _title, value);
			SaveCommand.NotifyCanExecuteChanged();
		}
	}

	public int? Weight {
		get => _weight;
		set {
			// An empty input counts as 0 and other input is clamped, so 150 becomes 100 and -5
			// becomes 0.
			if (!value.HasValue) {
				value = 0;
			}

			value = Math.Clamp(value.Value, 0, 100);
			SetProperty(ref _weight, value.Value);
			SaveCommand.NotifyCanExecuteChanged();
		}
	}

	[ObservableProperty] private ObservableCollection<StudentViewModel> studentsToChoose;

	public GradingCategoryViewModel SelectedCategory {
		// Falls back lazily to the first category, which may not accept grades; Init and
		// ResetCategories pick a gradeable one instead.
		get => _selectedCategory ?? (_selectedCategory = Categories.FirstOrDefault());
		set {
			SetProperty(ref _selectedCategory, value);
			SaveCommand.NotifyCanExecuteChanged();
		}
	}

	/// <summary>
	/// Built on first use for the selected course; ResetCategories sets it back to null so a course
	/// change rebuilds it.
	/// </summary>
	public GradingTreeViewModel Tree => _tree ?? (_tree = RequestScopeFactory.CreateGradingTreeEdit(SelectedCourse.Course, false, GradingMode.Tree, null, null));

	public ObservableCollection<GradingCategoryViewModel> Categories {
		get {
			// A snapshot of the tree's flattened categories, rebuilt only after ResetCategories
			// clears the field.
			return _categories ?? (_categories = new ObservableCollection<GradingCategoryViewModel>(Tree
				.AllGradingCategoriesFlat.ToList()));
		}
	}

	public ObservableCollection<GradeToContinueViewModel> GradesToContinue {
		get => _gradesToContinue;
		set => SetProperty(ref _gradesToContinue, value);
	}

	public GradeToContinueViewModel SelectedGradeToContinue {
		get => _selectedGradeToContinue;
		set {
			// The early return stops a reassignment of the same item from clearing the selection;
			// a real change clears it because the chosen students came from the previous
			// criterion's not-yet-graded list.
			if (_selectedGradeToContinue == value) {
				return;
			}

			SetProperty(ref _selectedGradeToContinue, value);
			_selectedStudents.Clear();
			OnPropertyChanged(nameof(StudentSelectionDisplayText));
		}
	}

	public bool HasGradeableCategories => Categories.Count > 0;

	public bool PreventNavigation { get; set; } = false;

	public int? MaxPoints {
		get => _maxPoints;
		set {
			if (!value.HasValue) {
				value = 0;
			}

			// Null becomes 0 and negative values are raised to 0; there is no upper limit.
			value = Math.Max(0, value.Value);

			SetProperty(ref _maxPoints, value.Value);
		}
	}
	
	protected override bool CanSaveCommand() {
		// Saving needs the base checks, a category that accepts grades, at least one chosen
		// student in continue mode and a course with students; the student count is fetched from
		// the data service on each evaluation.
		if (base.CanSaveCommand() && SelectedCategory is { CanAddGrades: true } && (!IsInContinueGradeMode || _selectedStudents.Count > 0)) {
			return DataService.GetStudents(SelectedCourse.Course).Count > 0;
		}

		return false;
	}

	protected override async Task PerformSave(Course course, Appointment appointment) {
		if (SelectedCourseHasStudents) {
			_course = course;
			_appointment = appointment;
			// In new-grade mode this list may be empty, which the display text presents as grading
			// all students.
			var students = _selectedStudents.Select(student => student.Student).ToList();
			bool studentsAdded = false;
			if (IsInContinueGradeMode) {
				// Continue mode reuses the selected criterion, so _addedGradingCriteria becomes
				// that existing criterion rather than a new one.
				studentsAdded = await CommandService.ContinueGrade(SelectedGradeToContinue.ContinueGradeAggregate.GradingCriteria.id, appointment.id,
					course.id, students.Select(s => s.id).ToList(), GradeMissingStudents);
				_addedGradingCriteria = SelectedGradeToContinue.ContinueGradeAggregate.GradingCriteria;
			} else {
				// A key is sent only when a non-dummy entry is selected; otherwise -1 goes in its
				// place.
				GradingKey gradingKey = SelectedGradingKey != null && !SelectedGradingKey.IsDummy ? SelectedGradingKey.GradingKey : null;

				AddNewGradeResult result = await CommandService.AddNewGrade(SelectedCategory.GradingCriteria.id, appointment.id,
					students.Select(s => s.id).ToList(), course.id, Title, GradeMissingStudents, gradingKey?.id ?? -1, _maxPoints, _weight);
				studentsAdded = result.StudentsAdded;
				_addedGradingCriteria = result.GradingCriteria;
			}

			// Shows a hint when the command reports that no students were added.
			if (!studentsAdded) {
				ShowNoPresentStudentsGradedHint();
			}
			
			// Remembered for the next Init; in continue mode this is still the category selected
			// in the dialog.
			_settingsService.LastSelectedGradingCategoryId = _selectedCategory.GradingCriteria.id;
		}
	}

	private async Task ShowNoPresentStudentsGradedHint() {
		await _messageBoxService.ShowAsync(Resources.NoPresentStudentsGradedHintMessage,
				Resources.NoPresentStudentsGradedHintTitle);
	}
	protected override void NavigateToConcreteView(Course course, Appointment appointment) {
		// Course id, appointment id and target view are joined by triple underscores, e.g.
		// 5___12___Views.StudentInCourseGradesView; nothing happens when the course detail page is
		// current or PreventNavigation is set.
		if (!NavigationService.IsCurrentPage("Views.CourseDetailView") && !PreventNavigation) {
			NavigationService.Navigate("Views.CourseDetailView", course.id + "___" + appointment.id + "___" + "Views.StudentInCourseGradesView");
		}
	}

	private RelayCommand _chooseStudentsCommand;

	public RelayCommand ChooseStudentsCommand {
		get { return _chooseStudentsCommand ?? (_chooseStudentsCommand = new RelayCommand(ChooseStudentsCommandExecute)); }
	}


	/// <summary>
	/// In continue mode the choices are the criterion's not-yet-graded students, built fresh on
	/// each call; otherwise the cached course students are used.
	/// </summary>
	private async void ChooseStudentsCommandExecute() {
		if (IsInContinueGradeMode) {
			StudentsToChoose = await GetNotYetGradedStudents();
		} else {
			IEnumerable<StudentViewModel> students = await GetStudents();
			StudentsToChoose = new ObservableCollection<StudentViewModel>(students);
		}

		// The title box is hidden while the student dialog is open and shown again afterwards,
		// whatever the result.
		ShowTitleBox = false;
		// The dialog template shows StudentsToChoose, the students chosen before ticked, and marks
		// entries with IsSelected; only confirmed selections replace the stored list.
		var selection = new SelectStudentsToGradeViewModel(StudentsToChoose.Select(student => new StudentToGradeViewModel(student, null) { IsSelected = GetIsSelected(student) }));
		var result =
			await _contentDialogService.ShowAsync(selection, Resources.ChooseStudents, "SelectStudentsToGradeTemplate", Resources.Choose, null, Resources.Cancel, null);
		// Cancelling keeps the previous selection; the text is refreshed in both branches.
		if (result == DialogResult.Confirmed) {
			_selectedStudents = selection.SelectedStudents.Select(student => student.StudentViewModel).ToList();
			OnPropertyChanged(nameof(StudentSelectionDisplayText));
		} else {
			OnPropertyChanged(nameof(StudentSelectionDisplayText));
		}
		ShowTitleBox = true;
		SaveCommand.NotifyCanExecuteChanged();
	}

	private async Task<ObservableCollection<StudentViewModel>> GetNotYetGradedStudents() {
		// Sorted with the same comparer and settings as GetStudents, so both lists order students
		// alike.
		return new ObservableCollection<StudentViewModel>(SelectedGradeToContinue.ContinueGradeAggregate.NotYetGradedStudents.Select(student =>
				RequestScopeFactory.CreateStudent(student))
			.OrderBy(student => student, new StudentViewModelComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst,
				(GenderSortingStrategy)_settingsService.GenderSortingStrategy)).ToList());
	}


	private bool GetIsSelected(object item) {
		// Matches by student id, not by reference, because GetNotYetGradedStudents creates new
		// view models for the same students on every call.
		if (item is StudentViewModel student && _selectedStudents.Any(student_ => student_.Student.id == student.Student.id)) {
			return true;
		}

		return false;
	}

	private async Task<IEnumerable<StudentViewModel>> GetStudents() {
		// The sorted list is built on the thread pool and cached in _students until a mode command
		// or a course change sets it back to null.
		if (_students == null) {
			_students = await Task.Run(() =>
					DataService.GetStudents(SelectedCourse.Course).Select(student =>
							RequestScopeFactory.CreateStudent(student))
						.OrderBy(student => student,
							new StudentViewModelComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst,
								(GenderSortingStrategy)_settingsService.GenderSortingStrategy)).ToList());
		}

		return _students;
	}

	private void LoadGradingKeys() {
		var list = new ObservableCollection<GradingKeySelectionViewModel>(DataService.GetGradingKeys(SelectedCourse.Course)
			.OrderBy(gradingKey => gradingKey.name)
			.Select(gradingKey => RequestScopeFactory.CreateGradingKeySelection(gradingKey)).ToList());
		// An entry built from a null key is placed ahead of the name-sorted keys and becomes the
		// default selection.
		list.Insert(0, RequestScopeFactory.CreateGradingKeySelection(null));
		GradingKeys = list;
		SelectedGradingKey = GradingKeys.First();
	}

	private RelayCommand _continueGradeCommand;

	public RelayCommand ContinueGradeCommand {
		get { return _continueGradeCommand ?? (_continueGradeCommand = new RelayCommand(ContinueGradeCommandExecute)); }
	}

	private void ContinueGradeCommandExecute() {
		// Entering continue mode drops the chosen students and the cached student list, so the
		// next choice starts empty.
		_selectedStudents.Clear();
		_students = null;
		IsInContinueGradeMode = true;
		SaveCommand.NotifyCanExecuteChanged();
	}

	private RelayCommand _cancelContinueGradeCommand;

	public RelayCommand CancelContinueGradeCommand {
		get { return _cancelContinueGradeCommand ?? (_cancelContinueGradeCommand = new RelayCommand(CancelContinueGradeCommandExecute)); }
	}

	private void CancelContinueGradeCommandExecute() {
		_selectedStudents.Clear();
		_students = null;
		IsInContinueGradeMode = false;
		SaveCommand.NotifyCanExecuteChanged();
	}

	void PointsKey_IsValidChanged(object sender, EventArgs e) {
		SaveCommand.NotifyCanExecuteChanged();
	}

	private void ResetCategories() {
		// Clears the cached categories and tree so that the Categories getter rebuilds both for
		// the current course, then selects the first category that accepts grades.
		_categories?.Clear();
		_categories = null;
		_tree = null;
		OnPropertyChanged(nameof(Categories));
		OnPropertyChanged(nameof(HasGradeableCategories));
		_selectedCategory = Categories.FirstOrDefault(category => category.CanAddGrades);
		OnPropertyChanged(nameof(SelectedCategory));
	}
	
	/// <summary>
	/// Categories are rebuilt first and the student cache is reloaded; then the continue list and
	/// grading keys are loaded, and all of these read the new SelectedCourse.
	/// </summary>
	protected override async void SelectedCourseChanged() {
		base.SelectedCourseChanged();
			
		ResetCategories();
		
		_students = null;
		await GetStudents();
		
		await LoadGradesToContinue();
		LoadGradingKeys();
		OnPropertyChanged(nameof(StudentSelectionDisplayText));
	}

	public override void SendUpdates() {
		// Uses the criterion, course and appointment stored by PerformSave, so these are set only
		// after a save; the edit view model goes out on the ChildGradingCategoryAdded channel and
		// a GradeChangedMessage follows.
		EditGradingCategoryViewModel gradingCategory = RequestScopeFactory.CreateGradingCategoryEdit(_addedGradingCriteria, _course, _tree, SelectedCategory, _appointment, null);
		
		Messenger.Send(gradingCategory, "ChildGradingCategoryAdded");
		Messenger.Send(new GradeChangedMessage(SelectedCourse.Course, _addedGradingCriteria, _appointment, GradeChange.Added));
	}

	private async Task LoadGradesToContinue() {
		// Held across the whole reload, background work included, and released in finally even on
		// the early return.
		await _mutex.WaitAsync();
		try {
			_gradesToContinue.Clear();
			// With no course the list stays empty and the notifications below are skipped.
			if (SelectedCourse == null) {
				return;
			}

			var gradesToContinue = new List<GradeToContinueViewModel>();

			// GetStudents is awaited first, so the student cache is filled before the continue
			// criteria are read; each aggregate becomes one entry.
			await Task.Run(async () => {
				await GetStudents();

				var continueGrades = DataService.GetGradingCriteriasToContinue(SelectedCourse.Course);
				foreach (ContinueGradeAggregate continueGradeAggregate in continueGrades) {
					gradesToContinue.Add(RequestScopeFactory.CreateGradeToContinue(continueGradeAggregate));
				}
			});

			// The collection is replaced rather than filled in place, and the first entry is
			// preselected, which clears the student selection when it differs from the previous
			// one.
			GradesToContinue = new ObservableCollection<GradeToContinueViewModel>(gradesToContinue);
			OnPropertyChanged(nameof(HasGradesToContinue));
			SelectedGradeToContinue = GradesToContinue.FirstOrDefault();
			OnPropertyChanged(nameof(CanEditGrade));
		} finally {
			_mutex.Release();
		}
	}
}
