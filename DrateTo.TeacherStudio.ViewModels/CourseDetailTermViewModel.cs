using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// One term of a course in the course detail pane: its students' performance, grading keys and
    /// grading setup.
    /// </summary>
    public class CourseDetailTermViewModel : ObservableObject
    {
        private readonly ICourseDataService _courseDataService;
        private readonly IGradingDataService _gradingDataService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private Course _course;
        private StudentsPerformanceViewModel _studentsPerformance;
        private GradingKeysViewModel _gradingKeys;
        private CourseDetailGradingTreeViewModel _gradingSetup;
        private CourseViewModel _courseViewModel;

        public CourseDetailTermViewModel(ICourseDataService courseDataService, IGradingDataService gradingDataService, IRequestScopeFactory requestScopeFactory)
        {
            _courseDataService = courseDataService;
            _gradingDataService = gradingDataService;
            _requestScopeFactory = requestScopeFactory;
        }

        public void Init(Course course, bool isRunningCourse, bool hasMultipleTerms)
        {
            _course = course;
            IsRunningCourse = isRunningCourse;
            HasMultipleTerms = hasMultipleTerms;
        }

        public Course Course => _course;

        public bool IsRunningCourse { get; private set; }

        public bool HasMultipleTerms { get; private set; }

        public string Title => _courseDataService.GetTermTitle(_course);

        public StudentsPerformanceViewModel StudentsPerformance => _studentsPerformance ??= _requestScopeFactory.CreateStudentsPerformance(_course);

        public GradingKeysViewModel GradingKeys => _gradingKeys ??= _requestScopeFactory.CreateGradingKeys(_course);

        public CourseDetailGradingTreeViewModel GradingSetup => _gradingSetup ??= _requestScopeFactory.CreateCourseDetailGradingTree(_gradingDataService.GetCourseGradingTree(_course));

        /// <summary>
        /// The course's own menu (show, edit, export ...), as on the course page.
        /// </summary>
        public List<MenuItemViewModel> MenuItems => (_courseViewModel ??= _requestScopeFactory.CreateCourse(_course)).MenuItems;

        /// <summary>
        /// Reads the grading tree again, after a category was added, changed or deleted.
        /// </summary>
        public void UpdateGradingSetup()
        {
            _gradingSetup = null;
            OnPropertyChanged(nameof(GradingSetup));
        }
    }
}
