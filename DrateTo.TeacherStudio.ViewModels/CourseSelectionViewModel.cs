/*
 * Turns a student's course tree into a list of course view models, each holding view models for
 * that course's terms, and keeps at most one course marked as selected. Init must run before
 * anything else, because the SelectedCourse setter walks ActiveCourses, which is null until Init
 * fills it. A selection made through UpdateCourseSelection or the SelectedCourse property always
 * passes through the same setter. That setter sets IsSelected on every entry in one pass.
 */
using System.Collections.ObjectModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class CourseSelectionViewModel : ObservableObject
    {
        readonly IRequestScopeFactory _requestScopeFactory;
        private readonly ICourseDataService _courseDataService;

        StudentCourseAggregate _studentCourse;
        ObservableCollection<CourseTermViewModel> _activeCourses;
        CourseTermViewModel _selectedCourse;
        bool _isVisible = true;

        public CourseSelectionViewModel(IRequestScopeFactory requestScopeFactory,
            ICourseDataService courseDataService)
        {
            _requestScopeFactory = requestScopeFactory;
            _courseDataService = courseDataService;
        }

        public void Init(StudentCourseAggregate studentCourse)
        {
            // The null check runs before GetCourseTree, so a null aggregate never reaches the data
            // service.
            _studentCourse = studentCourse ?? throw new ArgumentNullException("studentCourse");

            var tree = _courseDataService.GetCourseTree(studentCourse.Student);
            // The field is assigned directly rather than through ActiveCourses, so no change
            // notification for ActiveCourses is raised here.
            _activeCourses = new ObservableCollection<CourseTermViewModel>();
            foreach (var course in tree.RunningCourses)
            {
                // Each running course becomes one view model, and its terms are nested one level
                // deep in AllTerms. The term view models get no terms of their own.
                var courseTerm = _requestScopeFactory.CreatCourseTerm(course);
                foreach (var term in course.Terms)
                {
                    courseTerm.AllTerms.Add(_requestScopeFactory.CreatCourseTerm(term));
                }
                _activeCourses.Add(courseTerm);
            }
            // The first course is selected by default. With no running courses, FirstOrDefault
            // gives null, and the setter loop has nothing to mark.
            SelectedCourse = _activeCourses.FirstOrDefault();
        }

        internal void UpdateCourseSelection(Course course)
        {
            // The match is on the view model Id against course.id. If no active course has that
            // id, First throws InvalidOperationException.
            SelectedCourse = ActiveCourses.First(course_ => course_.Id == course.id);
        }

        public CourseTermViewModel SelectedCourse
        {
            get
            {
                return _selectedCourse;
            }
            set
            {
                // SetProperty only notifies when the value changes, but the loop below runs on
                // every assignment.
                SetProperty(ref _selectedCourse, value);

                // Ensure that no other course is selected at the same time.
                foreach (var course in ActiveCourses)
                {
                    // Selecting the second of three courses sets IsSelected to false, true, false.
                    // Assigning null clears all of them.
                    course.IsSelected = ReferenceEquals(course, _selectedCourse);
                }
            }
        }

        public ObservableCollection<CourseTermViewModel> ActiveCourses
        {
            get
            {
                return _activeCourses;
            }
            set
            {
                SetProperty(ref _activeCourses, value);
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }
}
