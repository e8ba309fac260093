using System.Text.Json.Serialization;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services.Cloud;

// =============================================================================
// Source-generated JSON context for Google Calendar API types.
// Enables AOT-compatible serialization without runtime reflection.
// =============================================================================
[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(GoogleCalendarLists))]
[JsonSerializable(typeof(GoogleCalendarList))]
[JsonSerializable(typeof(GoogleCalendarEvents))]
[JsonSerializable(typeof(GoogleCalendarEvent))]
public partial class GoogleCalendarApiJsonContext : JsonSerializerContext { }
