namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Types of cells that can be in the student performance view.
    /// </summary>
    public enum StudentPerformanceCellType
    {
        /// <summary>
        /// Name is the first member, so it is the default value.
        /// </summary>
        Name,
        Attendance,
        Grade,
        RemarkStatus
    }
}
