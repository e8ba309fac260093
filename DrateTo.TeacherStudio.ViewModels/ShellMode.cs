namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Describes what the shell is currently running as.
    /// </summary>
    public enum ShellMode
    {
        /// <summary>
        /// Represents Phone mode.
        /// </summary>
        Phone,

        /// <summary>
        /// Represents Tablet mode.
        /// </summary>
        Tablet,

        /// <summary>
        /// Represents Desktop mode.
        /// </summary>
        Desktop
    }
}
