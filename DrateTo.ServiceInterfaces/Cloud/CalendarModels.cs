using System;
using System.Collections.Generic;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Google Calendar v3 calendarList response.
    /// </summary>
    public class GoogleCalendarLists
    {
        public List<GoogleCalendarList> Items { get; set; } = [];
    }

    public class GoogleCalendarList
    {
        public string Id { get; set; }
        public string Summary { get; set; }
    }

    /// <summary>
    /// Google Calendar v3 events response.
    /// </summary>
    public class GoogleCalendarEvents
    {
        public List<GoogleCalendarEvent> Items { get; set; } = [];
    }

    public class GoogleCalendarEvent
    {
        public string Summary { get; set; }
        public string Description { get; set; }
        public GoogleCalendarEventTime Start { get; set; } = new();
        public GoogleCalendarEventTime End { get; set; } = new();

        /// <summary>
        /// Copies the event with its own Start and End, so that changing the copy's times leaves the
        /// original as it is.
        /// </summary>
        public GoogleCalendarEvent Clone()
        {
            var clone = (GoogleCalendarEvent)MemberwiseClone();
            clone.Start = new GoogleCalendarEventTime { Date = Start?.Date, DateTime = Start?.DateTime };
            clone.End = new GoogleCalendarEventTime { Date = End?.Date, DateTime = End?.DateTime };
            return clone;
        }
    }

    /// <summary>
    /// Date is set for all-day events, DateTime for timed ones.
    /// </summary>
    public class GoogleCalendarEventTime
    {
        public DateTime? Date { get; set; }
        public DateTime? DateTime { get; set; }
    }

    /// <summary>
    /// Microsoft Graph me/calendars response.
    /// </summary>
    public class OutlookCalendars
    {
        public List<OutlookCalendar> Value { get; set; } = [];
    }

    public class OutlookCalendar
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Microsoft Graph calendarView response (subject, start, end, bodyPreview selected).
    /// </summary>
    public class OutlookCalendarView
    {
        public List<OutlookEvent> Value { get; set; } = [];
    }

    public class OutlookEvent
    {
        public string Subject { get; set; }
        public string BodyPreview { get; set; }
        public OutlookEventTime Start { get; set; } = new();
        public OutlookEventTime End { get; set; } = new();

        /// <summary>
        /// Copies the event with its own Start and End.
        /// </summary>
        public OutlookEvent Clone()
        {
            var clone = (OutlookEvent)MemberwiseClone();
            clone.Start = new OutlookEventTime { DateTime = Start.DateTime };
            clone.End = new OutlookEventTime { DateTime = End.DateTime };
            return clone;
        }
    }

    public class OutlookEventTime
    {
        public DateTime DateTime { get; set; }
    }
}
