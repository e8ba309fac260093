/*
 * Product identifiers for the unlimited-courses licence on each platform, each a different string.
 */
namespace DrateTo.TeacherStudio;

public static class ProductLicenses
{
    public const string UnlimitedCoursesWindows = "UnlimitedCourses";
    public const string UnlimitedCoursesiOS = "UNLIMITEDCOURSES";
    public const string UnlimitedCoursesAndroid = "full_unlimited_license";
}
