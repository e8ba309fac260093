using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DrateTo.Common;

/// <summary>
/// Reads ISO 8601 text, the SQLite form "yyyy-MM-dd HH:mm:ss" and numbers as ticks (how
/// sqlite-net stores dates); writes the round-trip form ("o"), so no time zone information is lost.
/// </summary>
public class CustomJsonDateTimeConverter : JsonConverter<DateTime>
{
    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Number)
        {
            return new DateTime(reader.GetInt64());
        }
        var text = reader.GetString();
        if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var value))
        {
            return value;
        }
        throw new JsonException($"\"{text}\" is not a date.");
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString("o", CultureInfo.InvariantCulture));
    }
}
