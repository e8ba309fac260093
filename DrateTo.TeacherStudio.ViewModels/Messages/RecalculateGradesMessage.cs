namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the grade views to recalculate all grades.
    /// </summary>
    public class RecalculateGradesMessage : MessageBase
    {
    }
}
