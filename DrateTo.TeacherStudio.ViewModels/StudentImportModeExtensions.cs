/*
 * Converts StudentImportMode to and from the localized strings shown to users, so that a chosen
 * display string maps back to its mode.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

public static class StudentImportModeExtensions
{
    public static string ToLocalizedString(this StudentImportMode studentGroupMode)
    {
        switch (studentGroupMode)
        {
            case StudentImportMode.Name: return Resources.GroupByName;
            case StudentImportMode.Course: return Resources.GroupByCourse;
            // Unknown, and any other value, has no display text.
            default: return string.Empty;
        }
    }

    public static StudentImportMode ToStudentImportMode(this string studentGroupMode)
    {
        if (studentGroupMode == Resources.GroupByCourse) return StudentImportMode.Course;
        if (studentGroupMode == Resources.GroupByName) return StudentImportMode.Name;

        // A string that equals neither resource string exactly yields Unknown.
        return StudentImportMode.Unknown;
    }
}
