/*
 * Serializes a value by its runtime type instead of the declared base type, so a derived class's
 * own properties appear in the JSON. Reading is not supported and throws.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Converters;

public class PolymorphicConverter<TBase> : JsonConverter<TBase>
{
  public override bool CanConvert(Type typeToConvert)
  {
    return typeof(TBase).IsAssignableFrom(typeToConvert);
  }

  public override TBase? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
  {
    throw new NotImplementedException("Deserialization not implemented");
  }

  public override void Write(Utf8JsonWriter writer, TBase? value, JsonSerializerOptions options)
  {
    // A null value is passed straight through, so the JSON gets a null.
    if (value == null)
    {
      JsonSerializer.Serialize(writer, value, options);
      return;
    }

    // GetType returns the concrete class, for example a derived DTO held as TBase, and that class
    // decides which properties are written.
    var runtimeType = value.GetType();

    // Prevent infinite recursion by using options without this converter
    var newOptions = new JsonSerializerOptions(options);
    newOptions.Converters.Remove(this);

    JsonSerializer.Serialize(writer, value, runtimeType, newOptions);
  }
}
