namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Determines which information - Name or Course - should be imported.
    /// </summary>
    public enum StudentImportMode
    {
        /// <summary>
        /// Unknown is the default value until a Name or Course choice is made.
        /// </summary>
        Unknown,
        Name,
        Course
    }
}
