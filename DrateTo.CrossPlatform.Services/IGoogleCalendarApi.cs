/*
 * Declares asynchronous calls that fetch Google Calendar events for a date range, optionally for
 * one calendar, and the list of calendars.
 */
using System.Net.Http;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services
{
    public interface IGoogleCalendarApi
    {
        Task<GoogleCalendarEvents> GetEvents(string start, string end);

        Task<GoogleCalendarEvents> GetEventsbyCalendar(string calendarId, string start, string end);

        Task<GoogleCalendarLists> GetCalendars();
    }
}
