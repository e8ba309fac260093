/*
 * External links and the support address, kept as string constants; Store and Website hold the
 * same value.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public static class UriConstants
    {
        public const string Facebook = "https://www.facebook.com/classroomplannerapp";
        public const string Store = "http://www.classroom-planner.example";
        /// <summary>
        /// Ends with an empty subject parameter, so callers append the subject text.
        /// </summary>
        public const string SendMail = "mailto:support@classroom-planner.example?subject=";
        public const string SupportEmail = "support@classroom-planner.example";
        public const string Website = "http://www.classroom-planner.example";
        public const string UserVoice = "http://feedback.classroom-planner.example/";
    }
}
