using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using DrateTo.ServiceInterfaces;

namespace Core.Services.Cloud;

[JsonSerializable(typeof(JsonDocument))]
[JsonSerializable(typeof(OutlookCalendars))]
[JsonSerializable(typeof(OutlookCalendarView))]
[JsonSerializable(typeof(List<OutlookCalendar>))]
public partial class OutlookApiJsonContext : JsonSerializerContext
{
}
