using System.Text.Json;
using System.Text.Json.Serialization;

namespace DrateTo.Common;

/// <summary>
/// SQLite keeps bools as 0/1, so sync files may hold them as numbers or strings. Reads true/false,
/// numbers (0 is false, anything else true) and the strings "true"/"false"/"0"/"1"; writes true/false.
/// </summary>
public class CustomJsonBoolConverter : JsonConverter<bool>
{
    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.True:
                return true;
            case JsonTokenType.False:
                return false;
            case JsonTokenType.Number:
                return reader.GetDouble() != 0;
            case JsonTokenType.String:
                var text = reader.GetString()?.Trim();
                if (bool.TryParse(text, out var value))
                {
                    return value;
                }
                if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number))
                {
                    return number != 0;
                }
                throw new JsonException($"\"{text}\" is not a bool.");
            default:
                throw new JsonException($"{reader.TokenType} is not a bool.");
        }
    }

    public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options)
    {
        writer.WriteBooleanValue(value);
    }
}
