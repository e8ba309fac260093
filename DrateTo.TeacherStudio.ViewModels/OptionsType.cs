namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Types of options from which we can select.
    /// </summary>
    public enum OptionsType
    {
        /// <summary>
        /// All is the first member, so it is the default value.
        /// </summary>
        All,
        Schedule
    }
}
