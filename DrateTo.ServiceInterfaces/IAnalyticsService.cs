/*
 * Records named usage events, optionally with string properties, while tracking is active.
 */
using System.Collections.Generic;

namespace DrateTo.ServiceInterfaces
{
    public interface IAnalyticsService
    {
        bool IsTrackingActive { get; set; }
        void TrackEvent(string name);
        void TrackEvent(string name, Dictionary<string, string> properties);
    }
}
