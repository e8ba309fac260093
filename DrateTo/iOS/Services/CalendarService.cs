/*
 * Opens the system Calendar app at a given moment through the calshow URL scheme and the launcher
 * service.
 */
using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using Foundation;
using Uri = System.Uri;

namespace DrateTo.iOS.Services
{
    public class CalendarService : ICalendarService
    {
        private ILauncherService _launcherService;

        public CalendarService(ILauncherService launcherService)
        {
            _launcherService = launcherService;
        }
        
        public async Task ShowAppointment(DateTime dateTime)
        {
            // calshow takes seconds since the Apple reference date. For example, a moment one day
            // after it yields calshow:86400. DateTime subtraction ignores Kind, so dateTime is
            // read as if it were UTC.
            var dateReference = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var delta = dateTime - dateReference;
            await _launcherService.LaunchUriAsync(new Uri($"calshow:{delta.TotalSeconds}"));
        }
    }
}
