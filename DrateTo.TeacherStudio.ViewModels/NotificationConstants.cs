/*
 * Lowercase string keys naming the birthday and sync notification kinds.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public static class NotificationConstants
    {
        public const string Birthday = "birthday";
        public const string Sync = "sync";
    }
}
