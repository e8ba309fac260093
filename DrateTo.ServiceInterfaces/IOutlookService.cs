/*
 * Joins the cloud-provider, OAuth and calendar contracts into one Outlook service. The service
 * signs in with caller-supplied OAuth endpoints, then lists calendars and the events that fall
 * between a start and an end time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IOutlookService : ICloudProvider, IOAuthService, ICloudCalendarService
    {
        Task<(WebAuthenticationResponse, string, string)> PerformLogin(string authorizeUrl, string clientId, string clientSecret,
            string redirectUri, string callbackUri, string accessTokenUrl, string scopes);
        Task<List<OutlookEvent>> GetEvents(DateTime start, DateTime end);
        Task<List<OutlookEvent>> GetEvents(string calendarId, DateTime start, DateTime end);
        Task<List<OutlookCalendar>> GetCalendars();
    }
}
