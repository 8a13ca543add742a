/*
 * Lets System.Text.Json handle any value typed as Exception or a subclass by writing it as a
 * SolrelioErrorDto. Reading rebuilds only a plain Exception whose message is the DTO's error code,
 * so the original exception type and anything else it carried are not restored.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Shared.Exceptions;

/// <summary>
/// Serializes any Exception as a SolrelioErrorDto and reads one back.
/// </summary>
public class ExceptionJsonConverter: JsonConverter<Exception>
{
    private static readonly JsonConverter<SolrelioErrorDto> _defaultConverter =
        (JsonConverter<SolrelioErrorDto>)JsonSerializerOptions.Default.GetConverter(typeof(SolrelioErrorDto));

    public override bool CanConvert(Type typeToConvert) => typeof(Exception).IsAssignableFrom(typeToConvert);

    public override Exception Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // A JSON null yields no DTO and is turned into a JsonException.
        var error = _defaultConverter.Read(ref reader, typeToConvert, options) ?? throw new JsonException();
        return new Exception(error.ErrorCode.ToString());
    }

    public override void Write(Utf8JsonWriter writer, Exception value, JsonSerializerOptions options)
    {
        var error = new SolrelioErrorDto(value);
        _defaultConverter.Write(writer, error, options);
    }
}
