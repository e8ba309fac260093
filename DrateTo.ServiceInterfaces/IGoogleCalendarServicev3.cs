namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Google calendars through the newer sign-in; the calendar calls are the same.
    /// </summary>
    public interface IGoogleCalendarServicev3 : IGoogleCalendarServicev2
    {
    }
}
