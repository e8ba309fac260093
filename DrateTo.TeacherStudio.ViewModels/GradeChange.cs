namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// The kind of change made to a grade.
    /// </summary>
    public enum GradeChange
    {
        Added,
        Removed,
        Changed,
        // The names the grade views use.
        Add = Added,
        Delete = Removed,
        Update = Changed
    }
}
