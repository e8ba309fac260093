namespace DrateTo.Common;

/// <summary>
/// How many days the schedule shows. The number is kept in ITeacherStudioSettingsService.CalendarMode
/// (default 1, the work week) and sent as ChangeCalendarModeCommand's parameter, so members keep
/// their numbers.
/// </summary>
public enum CalendarMode
{
    Day = 0,
    WorkWeek = 1,
    SixDayWeek = 2,
    Week = 3,
    Month = 4,
    BiWeek = 5,
    FullWeek = 6
}
