/*
 * Combines provider identity, OAuth sign-in and redirect handling with reads of the calendar list
 * and of events between two times, for one calendar or without naming one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Google calendars through the older sign-in.
    /// </summary>
    public interface IGoogleCalendarServicev2 : ICloudProvider, IOAuthService, ICloudCalendarService
    {
        Task<List<GoogleCalendarList>> GetCalendars();
        Task<List<GoogleCalendarEvent>> GetEvents(DateTime start, DateTime end);
        Task<List<GoogleCalendarEvent>> GetEventsByCalendar(string calendarId, DateTime start, DateTime end);
    }
}
