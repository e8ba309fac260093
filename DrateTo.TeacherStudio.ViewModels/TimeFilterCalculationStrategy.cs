namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Determines how time spans are calculated.
    /// </summary>
    public enum TimeFilterCalculationStrategy
    {
        /// <summary>
        /// Calculate days as they come - no holidays are skipped.
        /// </summary>
        Days,

        /// <summary>
        /// Weekdays, skipping Saturday and Sunday, given an work week of 5 days.
        /// </summary>
        Weekdays
    }
}
