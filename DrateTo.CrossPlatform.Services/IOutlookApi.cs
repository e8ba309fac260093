/*
 * Declares asynchronous calls that read calendars and their events, with the range's start and end
 * passed as strings.
 */
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services
{
    public interface IOutlookApi
    {
        Task<OutlookCalendarView> GetEvents(string start,string end);
        Task<OutlookCalendarView> GetEventsByCalendar(string id, string start, string end);
        Task<OutlookCalendars> GetCalendars();
    }
}
