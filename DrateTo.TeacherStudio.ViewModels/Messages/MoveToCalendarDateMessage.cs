namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the calendar to move to the given date.
    /// </summary>
    public class MoveToCalendarDateMessage : MessageBase
    {
        public MoveToCalendarDateMessage(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }
    }
}
