// Stand-in for a calendar account's calendars (Google Calendar, Outlook): every calendars/<provider>/<id>.json
// file the user puts into the data folder is one calendar:
//   { "name": "Work", "events": [ { "subject": "Staff meeting", "description": "...",
//       "start": "2026-12-14T10:00:00Z", "end": "2026-12-14T11:00:00Z", "allDay": false } ] }
// All-day events give dates ("2026-12-14") with "allDay": true; the end day is exclusive.
using System.Text.Json;

namespace StandInServer;

public class CalendarEventFile
{
    public string Subject { get; set; }
    public string Description { get; set; }
    public string Start { get; set; }
    public string End { get; set; }
    public bool AllDay { get; set; }

    public DateTime StartUtc => Parse(Start);
    public DateTime EndUtc => Parse(End);

    private static DateTime Parse(string value) =>
        DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
}

public class CalendarFile
{
    public string Id { get; set; }
    public string Name { get; set; }
    public List<CalendarEventFile> Events { get; set; } = new();
}

public class CalendarFolder
{
    private static readonly JsonSerializerOptions Options = new() { PropertyNameCaseInsensitive = true };
    private readonly string _folder;

    public CalendarFolder(string folder)
    {
        _folder = folder;
        Directory.CreateDirectory(folder);
    }

    public List<CalendarFile> Calendars() => Directory.GetFiles(_folder, "*.json").OrderBy(path => path).Select(path =>
    {
        var calendar = JsonSerializer.Deserialize<CalendarFile>(File.ReadAllText(path), Options) ?? new CalendarFile();
        calendar.Id = Path.GetFileNameWithoutExtension(path);
        calendar.Name ??= calendar.Id;
        return calendar;
    }).ToList();

    /// <summary>The calendar with this id; "primary" (or no id) is the first calendar.</summary>
    public CalendarFile Calendar(string id) =>
        string.IsNullOrEmpty(id) || id == "primary" ? Calendars().FirstOrDefault() : Calendars().FirstOrDefault(calendar => calendar.Id == id);

    /// <summary>Events of the calendar that overlap [from, to).</summary>
    public static IEnumerable<CalendarEventFile> Between(CalendarFile calendar, DateTime? from, DateTime? to) =>
        calendar.Events.Where(e => (from == null || e.EndUtc > from) && (to == null || e.StartUtc < to)).OrderBy(e => e.StartUtc);

    public static DateTime? ParseQuery(string value) =>
        string.IsNullOrEmpty(value) ? null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
}
