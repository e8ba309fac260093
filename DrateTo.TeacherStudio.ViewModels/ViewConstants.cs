/*
 * Names of views and pages as string constants. Most values carry a Views. prefix, but the main
 * page's name has none.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public static class ViewConstants
    {
        public const string MainPage = "MainPage";

        public const string EditAddress = "Views.EditAddressView";
        public const string EditEmailContact = "Views.EditEmailContactView";
        public const string EditStudentName = "Views.EditStudentNameView";
        public const string EditBirthday = "Views.EditBirthdayView";
        public const string EditPhoneContact = "Views.EditPhoneContactView";

        public const string EditStudent = "Views.EditStudentView";
        public const string Student = "Views.StudentView";
        /// <summary>
        /// The Students key points at the legacy students view; the newer student page has its own
        /// key, NewStudents.
        /// </summary>
        public const string Students = "Views.LegacyStudentsView";
        public const string NewStudents = "Views.NewStudentsPage";
        public const string NewLessons = "Views.NewLessonsView";
        public const string NewCourses = "Views.NewCoursesPage";
        public const string Courses = "Views.CoursesView";
        public const string Course = "Views.CourseView";
        public const string CourseDetail = "Views.CourseDetailView";
        public const string EditCourse = "Views.EditCourseView";
        public const string OptionsView = "Views.OptionsView";
        public const string Schedule = "Views.ScheduleView";
        public const string Checklists = "Views.ChecklistsView";
        /// <summary>
        /// Home holds the same value as MainPage, so both keys lead to the same page, while
        /// HomeView below is a separate Views. entry.
        /// </summary>
        public const string Home = "MainPage";
        /// <summary>
        /// Same value as Student, so both keys name one view.
        /// </summary>
        public const string StudentInCourse = "Views.StudentView";
        public const string SettingsView = "Views.SettingsView";
        public const string EditSeatingPlan = "Views.EditSeatingPlanView";
        public const string FacetteList = "Views.FacetteListView";
        public const string LessonView = "Views.LessonView";
        public const string GradingTreeView = "Views.GradingTreeView";
        public const string StudentInCourseGradesView = "Views.StudentInCourseGradesView";
        public const string SyncView = "Views.SyncView";
        public const string ImportStudentsView = "Views.ImportStudentsView";
        public const string LicensingView = "Views.LicensingView";
        public const string HomeView = "Views.HomeView";
    }
}
