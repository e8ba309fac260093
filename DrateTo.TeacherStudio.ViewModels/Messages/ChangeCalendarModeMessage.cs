using DrateTo.Common;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the schedule switches to another calendar mode.
    /// </summary>
    public class ChangeCalendarModeMessage : MessageBase
    {
        public ChangeCalendarModeMessage(CalendarMode calendarMode)
        {
            CalendarMode = calendarMode;
        }

        public CalendarMode CalendarMode { get; private set; }
    }
}
