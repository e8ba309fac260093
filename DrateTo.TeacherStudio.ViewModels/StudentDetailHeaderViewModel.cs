using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Header view model for data binding to StudentDetailView.
    /// </summary>
    public class StudentDetailHeaderViewModel : ObservableObject
    {
        /// <summary>
        /// Factory for model view model object creation in dependency to the current dependency injection request scope
        /// </summary>
        private readonly IRequestScopeFactory _requestScopeFactory;

        /// <summary>
        /// The student assocated with that detail
        /// </summary>
        private StudentCourseAggregate _studentCourse;

        /// <summary>
        /// Avatar view model of this student
        /// </summary>
        private StudentAvatarViewModel _studentAvatar;

        /// <summary>
        /// Course selection for student
        /// </summary>
        private CourseSelectionViewModel _courseSelection;

        /// <summary>
        /// Init constructor with dependency injection
        /// </summary>
        public StudentDetailHeaderViewModel(IRequestScopeFactory requestScopeFactory)
        {
            _requestScopeFactory = requestScopeFactory;
        }

        /// <summary>
        /// 2. Stage Init constructor. Initializes the view model with data that was not available during dependency injection
        /// </summary>
        /// <param name="studentCourse">Students courses the associated to this detail view</param>
        public void Init(StudentCourseAggregate studentCourse)
        {
            // Avatar and CourseSelection are created lazily from this value, so Init must come
            // before they are first read; a later Init does not replace them once created.
            _studentCourse = studentCourse;
        }

        /// <summary>
        /// Avatar of the student
        /// </summary>
        public StudentAvatarViewModel Avatar => _studentAvatar ?? (_studentAvatar = _requestScopeFactory.CreateStudentAvatar(_studentCourse.Student));

        /// <summary>
        /// Course selection for student
        /// </summary>
        public CourseSelectionViewModel CourseSelection => _courseSelection ?? (_courseSelection = _requestScopeFactory.CreateCourseSelection(_studentCourse));

        /// <summary>
        /// Localized strings access for header
        /// </summary>
        public ResourcesInstance LocalizedResources => LocalizedStrings.LocalizedResourcesInstance;

        /// <summary>
        /// Updates the selected course in course selection
        /// </summary>
        /// <param name="course">Course to be selected</param>
        internal void UpdateCourseSelection(Course? course)
        {
            // Reading CourseSelection here creates it if needed; a null course is forwarded
            // unchanged.
            CourseSelection.UpdateCourseSelection(course);
        }
    }
}
