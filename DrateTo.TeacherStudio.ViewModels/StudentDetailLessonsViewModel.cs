using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A data view model for lessons.
    /// Data-bound to StudentDetailView
    /// </summary>
    public class StudentDetailLessonsViewModel: ObservableObject
    {
        /// <summary>
        /// Factory for model view model object creation in dependency to the current dependency injection request scope
        /// </summary>
        private readonly IRequestScopeFactory _requestScopeFactory;

        /// <summary>
        /// Service for accessing attendance data
        /// </summary>
        private readonly IAttendancesDataService _attendancesDataService;

        /// <summary>
        /// The student
        /// </summary>
        private StudentCourseAggregate _studentCourse;

        /// <summary>
        /// Course to show lessons for
        /// </summary>
        private Course _course;

        /// <summary>
        /// Wrapper to split lessons into week parts
        /// </summary>
        private StudentLessonsAggregate _studentLessonsAggregate;

        /// <summary>
        /// Noteworthy lessons of the student
        /// </summary>
        private ObservableCollection<StudentDetailLessonViewModel> _lessons;

        /// <summary>
        /// Init constructor with dependency injection
        /// </summary>
        /// <param name="requestScopeFactory">Factory for model view model object creation in dependency to the current dependency injection request scope</param>
        /// <param name="attendancesDataService">Service for accessing attendance data</param>
        public StudentDetailLessonsViewModel(
            IRequestScopeFactory requestScopeFactory,
            IAttendancesDataService attendancesDataService)
        {
            _requestScopeFactory = requestScopeFactory;
            _attendancesDataService = attendancesDataService;
        }

        /// <summary>
        /// Initializes the view model with student and course
        /// </summary>
        /// <param name="studentCourseAggregate">The Student Entry</param>
        /// <param name="course">Course to display lessons for</param>
        public void Init(StudentCourseAggregate studentCourseAggregate, Course course)
        {
            _studentCourse = studentCourseAggregate;
            _course = course;
        }

        /// <summary>
        /// Noteworthy lessons of the student
        /// </summary>
        public ObservableCollection<StudentDetailLessonViewModel> Lessons { get => _lessons; set { SetProperty(ref _lessons, value); } }

        /// <summary>
        /// Loading of lessons of the student
        /// </summary>
        /// <returns>Completed task</returns>
        public Task LoadLessons()
        {
            // Only noteworthy lessons are loaded for the course and student given to Init, so Init
            // must come first.
            _studentLessonsAggregate = _attendancesDataService.GetNoteworthyStudentLessonsAggregate(_course, _studentCourse.Student);

            // Lessons is replaced through its setter so the bound list is notified; the previous
            // list is dropped, not merged.
            Lessons = new ObservableCollection<StudentDetailLessonViewModel>(
                _studentLessonsAggregate.Lessons.Select(lesson => _requestScopeFactory.CreateStudentDetailLesson(_course, lesson))
            );
            return Task.CompletedTask;
        }
    }
}
