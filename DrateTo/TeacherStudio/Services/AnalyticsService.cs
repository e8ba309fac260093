/*
 * Implements the analytics interface with a settable tracking flag, but both TrackEvent overloads
 * only test that flag and record nothing, so every call has no effect.
 */
using System.Collections.Generic;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services
{
    public class AnalyticsService : IAnalyticsService
    {
        public bool IsTrackingActive { get; set; }

        public void TrackEvent(string name)
        {
            if (IsTrackingActive)
            {
                // do nothing
            }
        }

        public void TrackEvent(string name, Dictionary<string, string> properties)
        {
            if (IsTrackingActive)
            {
                // do nothing
            }
        }
    }
}
