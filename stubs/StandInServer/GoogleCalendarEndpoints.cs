// Stand-in for the Google Calendar API v3 (www.googleapis.com/calendar/v3): the calendar list and the events
// of a calendar between timeMin and timeMax, read from the calendar files of the data folder.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer;

public static class GoogleCalendarEndpoints
{
    public static void Map(WebApplication app, OAuthTokens tokens, CalendarFolder calendars)
    {
        app.MapGet("/www.googleapis.com/calendar/v3/users/me/calendarList", (HttpRequest request) => GoogleDriveEndpoints.Guard(request, tokens, () =>
            Results.Json(new { items = calendars.Calendars().Select(calendar => new { id = calendar.Id, summary = calendar.Name }) })));

        app.MapGet("/www.googleapis.com/calendar/v3/calendars/{id}/events", (HttpRequest request, string id) => GoogleDriveEndpoints.Guard(request, tokens, () =>
        {
            var calendar = calendars.Calendar(id);
            if (calendar == null) return Results.NotFound();
            var events = CalendarFolder.Between(calendar, CalendarFolder.ParseQuery(request.Query["timeMin"]), CalendarFolder.ParseQuery(request.Query["timeMax"]));
            // Each event has only summary, description, start and end, with no id or the other
            // fields Google's event resources carry.
            return Results.Json(new
            {
                items = events.Select(e => new
                {
                    summary = e.Subject,
                    description = e.Description,
                    start = Time(e.AllDay, e.StartUtc),
                    end = Time(e.AllDay, e.EndUtc),
                }),
            });
        }));
    }

    private static object Time(bool allDay, DateTime value) => allDay
        ? (object)new { date = value.ToString("yyyy-MM-dd") }
        : new { dateTime = value.ToString("yyyy-MM-ddTHH:mm:ssZ") };
}
