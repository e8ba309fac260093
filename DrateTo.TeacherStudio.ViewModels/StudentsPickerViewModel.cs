/*
 * Backs a dialog that adds students to a target course, either by picking single students from a
 * searchable list grouped by name or by choosing a whole source course. The import mode string
 * decides which input counts: Save needs at least one selected student in name mode and a chosen
 * course in course mode. Changing the query text drops both student caches and the selection, so
 * the lists are rebuilt from the data service on their next read. Saving resolves the student ids,
 * removes duplicates, hands them to the command service, stores the returned pairs in
 * AddedStudents and sends a reload message.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Path = System.IO.Path;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentsPickerViewModel : ObservableObject, IPreventDialogScrolling
    {
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IDataService _dataService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly ICommandService _commandService;
        private string _queryText;
        private IList<StudentViewModel>? _students;
        private string _importMode;
        private ObservableCollection<string>? _importModes;
        private ObservableCollection<StudentViewModel>? _selectedStudents;
        private CourseViewModel? _selectedCourse;
        public StudentsPickerViewModel(IRequestScopeFactory requestScopeFactory, IDataService dataService, ITeacherStudioSettingsService settingsService, ICommandService commandService)
        {
            _commandService = commandService;
            _requestScopeFactory = requestScopeFactory;
            _dataService = dataService;
            _settingsService = settingsService;
            _queryText = string.Empty;
            // The dialog starts in name mode. The mode is stored as its localized display string
            // and converted back with ToStudentImportMode wherever it is tested.
            _importMode = StudentImportMode.Name.ToLocalizedString();
            SelectedStudents = new ObservableCollection<StudentViewModel>();
            // Adding or removing a selected student checks again whether Save is enabled.
            SelectedStudents.CollectionChanged += SelectedStudents_CollectionChanged;
        }

        public ObservableCollection<StudentViewModel>? SelectedStudents
        {
            get => _selectedStudents;
            set
            {
                SetProperty(ref _selectedStudents, value);
                SaveCommand.NotifyCanExecuteChanged();
            }
        }
        public CourseViewModel? SelectedCourse
        {
            // On first read this defaults to the first course in the sorted list, or to null when
            // there are none.
            get => _selectedCourse??(_selectedCourse=Courses.FirstOrDefault());
            set
            {
                
                SetProperty(ref _selectedCourse, value);
                
                SaveCommand.NotifyCanExecuteChanged();
            }
        }
        

        public ObservableCollection<string> ImportModes
        {
            get
            {
                if (_importModes == null)
                {
                    _importModes = new ObservableCollection<string>();
                    // Every mode except Unknown becomes a localized entry, in the order
                    // Enum.GetValues returns them.
                    foreach (StudentImportMode enumValue in Enum.GetValues(typeof(StudentImportMode)))
                    {
                        if (enumValue != StudentImportMode.Unknown) _importModes.Add(enumValue.ToLocalizedString());
                    }
                }
                return _importModes;
            }
        }

        public bool IsInCourseMode
        {
            get => ImportMode.ToStudentImportMode() == StudentImportMode.Course;
        }

        public string ImportMode
        {
            get => _importMode;
            set
            {
                // Equal strings return early so no notifications fire; otherwise the course-mode
                // flag, the empty-result flag and the Save state are refreshed.
                if (_importMode == value) return;
                SetProperty(ref _importMode, value);
                OnPropertyChanged(nameof(IsInCourseMode));
                OnPropertyChanged(nameof(IsNoStudentsFound));
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public string QueryText
        {
            get => _queryText;
            set
            {
                // The comparison ignores case and the stored query is lowercased, so typing "Ann"
                // after "ann" changes nothing; the student filters match lowercased names with
                // Contains.
                if (value.ToLower() == _queryText.ToLower()) return;
                SetProperty(ref _queryText, value.ToLower());
                
                // Both caches are dropped and the selection is emptied, since selected students
                // may not be in the new filtered list; DeselectAllStudents runs before Clear
                // because it walks the selection.
                _groupedStudents = null;
                _students = null;
                OnPropertyChanged(nameof(GroupedStudents));
                OnPropertyChanged(nameof(Students));
                DeselectAllStudents();
                SelectedStudents.Clear();
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// True only while DeselectAllStudents is resetting IsSelected flags; the finally block
        /// turns it off again even if a setter throws.
        /// </summary>
        public bool IsDeselectingStudents { get; private set; }

        private void DeselectAllStudents()
        {
            IsDeselectingStudents = true;
            try
            {
                foreach (var student in SelectedStudents)
                {
                    student.IsSelected = false;
                }
            }
            finally
            {
                IsDeselectingStudents = false;
            }
        }

        public ObservableCollection<CourseViewModel> Courses
        {
            // Loaded once on first read, ordered by title with NaturalSortComparer, and each
            // course is wrapped by the factory.
            get => _courses ?? (_courses =
                _courses = new ObservableCollection<CourseViewModel>(_dataService.GetCourses(false, false).OrderBy(course => course.title, new NaturalSortComparer<string>(true))
                    .Select(course => _requestScopeFactory.CreateCourse(course)).ToList()));
               
        }
        private ObservableCollection<Group<StudentViewModel>>? _groupedStudents;
        private ObservableCollection<CourseViewModel>? _courses;

        public ObservableCollection<Group<StudentViewModel>> GroupedStudents
        {
            get
            {
                // The full list is loaded unfiltered into a local list, so only Students fills the
                // cache.
                var students = _students ?? (_dataService.GetStudents("").OrderBy(student=>student,new StudentComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst, (GenderSortingStrategy)_settingsService.GenderSortingStrategy)).Select(student => _requestScopeFactory.CreateStudent(student))
                    .ToList());
                // The group cache is filled once per query; the filter matches the lowercased
                // query against the lowercased DisplayName, and an empty query keeps every
                // student.
                var groupedStudents = _groupedStudents;
                if (groupedStudents == null)
                {
                    groupedStudents = _groupedStudents =
                        new ObservableCollection<Group<StudentViewModel>>(
                            StudentGroupHelper
                                .GroupStudentsByName(students.Where(student =>
                                        string.IsNullOrEmpty(_queryText) ||
                                        student.DisplayName.ToLower().Contains(_queryText))
                                    .ToList()));
                }
                // Every read raises IsNoStudentsFound, so the empty-result flag updates once the
                // cache has been rebuilt.
                OnPropertyChanged(nameof(IsNoStudentsFound));
                return groupedStudents;
            }
        }

        public ObservableCollection<StudentViewModel> Students
        {
            get
            {
                // This cache applies the query filter using the full name, while GroupedStudents
                // filters by display name.
                _students=_students??(_students= _dataService.GetStudents("").OrderBy(student => student,new StudentComparer(_settingsService.SortByFirstName, _settingsService.SortByIdFirst, (GenderSortingStrategy)_settingsService.GenderSortingStrategy))
                    .Where(student =>
                        string.IsNullOrEmpty(_queryText) || student.FullName().ToLower().Contains(_queryText))
                    .Select(student => _requestScopeFactory.CreateStudent(student)).ToList());
                OnPropertyChanged(nameof(IsNoStudentsFound));
                // A new ObservableCollection wraps the cached list on every read, so changes to
                // the returned collection do not reach the cache.
                return new ObservableCollection<StudentViewModel>(_students!);
            }
        }


        public bool IsNoStudentsFound
        {
            get
            {
                if (ImportMode.ToStudentImportMode() == StudentImportMode.Name)
                {
                    // In name mode an empty group cache or an empty student cache means no
                    // results, while a cache not built yet is null and does not count; in course
                    // mode the flag is always false.
                    return _groupedStudents?.Count == 0 || _students?.Count == 0;
                }

                return false;
            }
        }

        private RelayCommand? _saveCommand;
        public RelayCommand SaveCommand => _saveCommand ??
                                           (_saveCommand = new RelayCommand(SaveCommandExecute, CanSaveCommand));

        private bool CanSaveCommand()
        {
            switch (ImportMode.ToStudentImportMode())
            {

                case StudentImportMode.Name:
                    return SelectedStudents.Count > 0;
                case StudentImportMode.Course:
                    return SelectedCourse != null;
                case StudentImportMode.Unknown:
                default:
                    return false;
            }
        }

        /// <summary>
        /// The course the chosen students join; the caller sets it before the dialog is shown.
        /// </summary>
        public Course? TargetCourse { get; set; }

        /// <summary>
        /// Adds the selected students, or in course mode every student of the chosen course, to
        /// TargetCourse; the result tells which memberships were added.
        /// </summary>
        public IList<(Course, Student)> AddedStudents { get; private set; } = new List<(Course, Student)>();

        async void SaveCommandExecute()
        {
            // Nothing happens when no target course is set or when the current mode's input is
            // missing.
            if (TargetCourse == null || !CanSaveCommand())
                return;

            // In course mode the students come from the data service for the chosen course; in
            // name mode they are taken from the selected view models.
            var students = IsInCourseMode
                ? _dataService.GetStudents(SelectedCourse!.Course).ToList()
                : SelectedStudents!.Select(student => student.Student).ToList();

            // Distinct removes repeated ids before the call, so ids 4, 7, 4 are sent as 4, 7.
            AddedStudents = await _commandService.AddStudentsToCourse(TargetCourse.id,
                students.Select(student => student.id).Distinct().ToList());
            // The dialog has closed before the students were added; the course's list reloads now.
            WeakReferenceMessenger.Default.Send(new ReloadStudentMasterDetailMessage());
        }

        private void SelectedStudents_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            SaveCommand.NotifyCanExecuteChanged();
        }

        public void Dispose()
        {
            // Detaches the handler the constructor attached to the selection collection.
            SelectedStudents.CollectionChanged -= SelectedStudents_CollectionChanged;
        }
    }
}
