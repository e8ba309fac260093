/*
 * Names the three plus features, used as feature-flag keys when deciding which paid features are
 * available.
 */
namespace DrateTo.TeacherStudio.Licensing
{
    public static class Features
    {
        public const string StudentsPlusFeature = "StudentsPlusFeature";
        public const string CoursesPlusFeature = "CoursesPlusFeature";
        public const string LessonsPlusFeature = "LessonsPlusFeature";
    }
}
