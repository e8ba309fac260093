using System.Text.Json.Serialization;
using DrateTo.ServiceInterfaces;

namespace Core.Services.Cloud
{
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNameCaseInsensitive = true)]
    [JsonSerializable(typeof(OutlookCalendars))]
    [JsonSerializable(typeof(OutlookCalendarView))]
    [JsonSerializable(typeof(OutlookCalendar))]
    [JsonSerializable(typeof(OutlookEvent))]
    public partial class OutlookApiJsonContext : JsonSerializerContext
    {
    }
}
