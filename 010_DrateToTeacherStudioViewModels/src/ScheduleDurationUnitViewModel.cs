namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The unit of a duration, as offered in the duration picker.
/// </summary>
public enum ScheduleDurationUnitViewModel
{
    Hour,
    Day,
    Week
}
