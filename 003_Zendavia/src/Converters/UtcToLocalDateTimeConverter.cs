using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Converts dates from Zulu timezone (UTC) to users' local time
    /// </summary>
    public sealed class UtcToLocalDateTimeConverter : JsonConverter<DateTime>
    {
        /// <summary>
        /// Strings are parsed with the current culture's rules and converted to local time. Any
        /// other token falls back to GetDateTime.
        /// </summary>
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                // Expect ISO 8601: "2025-09-08T20:34:10.1240226Z"
                var str = reader.GetString();
                if (DateTime.TryParse(str, out var parsed))
                    return parsed.ToLocalTime(); // converts Z → local
            }

            return reader.GetDateTime();
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            // serialize back as UTC
            var utc = value.ToUniversalTime();
            // The "o" format is round-trip ISO 8601 with the Z suffix after conversion to UTC.
            writer.WriteStringValue(utc.ToString("o"));
        }

        public override bool CanConvert(Type typeToConvert) => typeToConvert == typeof(DateTime);
    }
}
