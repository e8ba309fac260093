/*
 * Fixed hex colour strings for the app bar foreground and background and the window background.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public static class ColorConstants
    {
        public const string AppBarBackground = "#171717";
        public const string AppBarForeground = "#FFFFFF";
        public const string WindowBackground = "#F0EDE8";
    }
}
