namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Types of changes that may happen to a student.
    /// </summary>
    public enum StudentChange
    {
        /// <summary>
        /// Added is the first member, so it is the default value.
        /// </summary>
        Added,
        Removed,
        Changed,
        // The names the grade views use.
        Add = Added,
        Delete = Removed
    }
}
