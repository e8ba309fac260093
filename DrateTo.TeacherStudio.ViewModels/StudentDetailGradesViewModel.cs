using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A data view model for student grades.
    /// Data-bound to StudentDetailView
    /// </summary>
    public class StudentDetailGradesViewModel : ObservableObject
    {
        /// <summary>
        /// Service for data access
        /// </summary>
        private readonly IDataService _dataService;

        /// <summary>
        /// Service for access to grading-specific data
        /// </summary>
        private readonly IGradingDataService _gradingDataService;

        /// <summary>
        /// Factory for model view model object creation in dependency to the current dependency injection request scope
        /// </summary>
        private readonly IRequestScopeFactory _requestScopeFactory;

        /// <summary>
        /// Service for calculation of grades
        /// </summary>
        private readonly IGradeCalculationService _gradeCalculationService;

        /// <summary>
        /// Service for accessing the app settings
        /// </summary>
        private readonly ITeacherStudioSettingsService _settingsService;

        /// <summary>
        /// The student
        /// </summary>
        private StudentCourseAggregate _studentCourse;

        /// <summary>
        /// Id of the course to show grades for or null
        /// </summary>
        private int? _courseId;

        /// <summary>
        /// Whether it is loading data or not
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Grades of the student
        /// </summary>
        private ObservableCollection<StudentDetailGradeViewModel> _grades;

        /// <summary>
        /// Grading system of the course (all subrequests must have this grading system)
        /// </summary>
        private GradingSystemEnum _gradingSystem;

        /// <summary>
        /// Grading tree of the grading root of the student in attributs of the running course
        /// </summary>
        private StudentGradingTreeAggregate _gradingTree;

        /// <summary>
        /// Last grade calculation behavior used to calculate the grade tree
        /// </summary>
        private GradeCalculationBehavior _lastGradeCalculationBehavior;

        /// <summary>
        /// Init constructor with dependency injection
        /// </summary>
        /// <param name="dataService">Service for data access</param>
        /// <param name="gradingDataService">Service for access to grading-specific data</param>
        /// <param name="requestScopeFactory">Factory for model view model object creation in dependency to the current dependency injection request scope</param>
        /// <param name="gradeCaluclationService">Service for calculation of grades</param>
        /// <param name="settingsService">Service for accessing the app settings</param>
        public StudentDetailGradesViewModel(
            IDataService dataService,
            IGradingDataService gradingDataService,
            IRequestScopeFactory requestScopeFactory,
            IGradeCalculationService gradeCaluclationService,
            ITeacherStudioSettingsService settingsService)
        {
            _dataService = dataService;
            _gradingDataService = gradingDataService;
            _requestScopeFactory = requestScopeFactory;
            _gradeCalculationService = gradeCaluclationService;
            _settingsService = settingsService;
        }

        /// <summary>
        /// Initialize the parent of the grades tree
        /// </summary>
        /// <param name="studentCourse">The student the grades belong to</param>
        /// <param name="courseId">Id of the course or null if no course is selected</param>
        public void Init(StudentCourseAggregate studentCourse, int? courseId)
        {
            _studentCourse = studentCourse;
            _courseId = courseId;
        }

        /// <summary>
        /// The last used grade calculation behavior
        /// Used by view for refreshing grade previews
        /// </summary>
        public GradeCalculationBehavior LastGradeCalculationBehavior => _lastGradeCalculationBehavior;

        /// <summary>
        /// Whether this view is initialized with a course
        /// </summary>
        public bool HasCourse => _courseId != null;

        /// <summary>
        /// Whether it is loading data or not
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        /// <summary>
        /// The grades recursively nested in a ObservableCollection
        /// </summary>
        public ObservableCollection<StudentDetailGradeViewModel> Grades
        {
            get => _grades;
            set { SetProperty(ref _grades, value); }
        }

        /// <summary>
        /// Grading system of the grading tree belonging to the subrequest
        /// </summary>
        public GradingSystemEnum GradingSystem => _gradingSystem;

        /// <summary>
        /// The grades as a flat list
        /// </summary>
        public List<StudentDetailGradeViewModel> FlatGrade => _grades.SelectMany(grade => grade.Grades).RecursiveSelect(grade_ => grade_.Grades).Where(grade_ => grade_.IsGrade).ToList();

        /// <summary>
        /// Flatted grades for overwriting grades
        /// </summary>
        public List<StudentDetailGradeViewModel> FlatGrades => _grades.SelectMany(grade => grade.Grades).RecursiveSelect(grade_ => grade_.Grades).Where(grade_ => grade_.IsGrade).ToList();

        /// <summary>
        /// Flatted list of all grading categories containing grades as leafes.
        /// </summary>
        public List<GradingCriteriaRecordAggregate> FlatGradingCategories
        {
            get
            {
                List<GradingCriteriaRecordAggregate> flatGradingCategories = new List<GradingCriteriaRecordAggregate>();

                // Only categories that directly hold grades are collected; categories containing
                // only subcategories are left out. Requires LoadGrades to have run, otherwise
                // _gradingTree is null.
                foreach (GradingCriteriaRecordAggregate node in _gradingTree.GradingRoot
                    .Children
                    .RecursiveSelect(gradeNode => gradeNode.Children)
                    .Where(
                        gradeNode => gradeNode.IsCategory && gradeNode.HasGrades
                    )
                )
                {
                    flatGradingCategories.Add(node);
                }
                return flatGradingCategories;
            }
        }

        /// <summary>
        /// Manually callable grade calculation function
        /// </summary>
        /// <param name="gradingNode">The grading node to be recalculated</param>
        private void CalculateGrade(GradingCriteriaRecordAggregate gradingNode)
        {
            // Uses the grading system stored by LoadGrades, so _gradingSystem must be set before
            // Calculate invokes this callback.
            _gradeCalculationService.CalculateRealGradeAndEnrich(_gradingSystem, gradingNode);
        }

        /// <summary>
        /// Loads the grading tree for grades
        /// </summary>
        /// <returns>Completed task</returns>
        public Task LoadGrades()
        {
            // Without a course nothing is loaded, so Grades keeps its previous value, which is
            // null on first load, and the binding must cope with that.
            if (_courseId != null)
            {
                // Get course for this grading tree
                CourseAggregate course = _studentCourse.JoinedCourses.GetCourse((int)_courseId);

                // Load grading tree
                _gradingTree = _gradingDataService.GetStudentGradingTree(course.RunningCourse, _studentCourse.Student);
                // The grading system is read from the root's criteria and used for every node, so
                // all subtrees are calculated in the root's system.
                _gradingSystem = _gradingTree.GradingRoot.GradingCriteria.gradingsystemFK.GetGradingSystem();
                // Calculation has to run before the view models are created, because each view
                // model reads display values from the nodes it wraps.
                _gradingTree.Calculate(CalculateGrade);
                // The collection is replaced rather than cleared, and the field is assigned
                // directly without raising a change; the explicit OnPropertyChanged below notifies
                // the view.
                _grades = new ObservableCollection<StudentDetailGradeViewModel>();

                // Create new vm for root
                Student student = _studentCourse.Student;
                // Only the root view model is created here; its Init recursively creates a view
                // model for every child node, so this one call builds the whole tree.
                StudentDetailGradeViewModel gradeViewModel = _requestScopeFactory.CreateStudentDetailGrade(null, student, course, _gradingTree.GradingRoot);
                _grades.Add(gradeViewModel);
            }

            // The behavior is recorded even when no course is set, so the view can compare it with
            // the current setting and refresh previews if it has changed.
            _lastGradeCalculationBehavior = (GradeCalculationBehavior)_settingsService.GradeCalculationBehavior;
            // Raised unconditionally because _grades was assigned through the field and
            // SetProperty would not have notified.
            OnPropertyChanged(nameof(Grades));
            // The work is synchronous; the Task only satisfies callers that await loading.
            return Task.CompletedTask;
        }
    }
}
