namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// How a lesson repeats, as offered in the repetition picker.
/// </summary>
public enum ScheduleRepetitionViewModel
{
    None,
    ByWeekday,
    ByDay
}
