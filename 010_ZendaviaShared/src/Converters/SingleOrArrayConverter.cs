/*
 * Lets a JSON field hold either one item or an array and always reads it into a List. On writing,
 * a one-item list is unwrapped again.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Converters;

public class SingleOrArrayConverter<T> : JsonConverter<List<T>>
{
  public override List<T>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
  {
    var list = new List<T>();

    if (reader.TokenType == JsonTokenType.StartArray)
    {
      // Each Read moves to the next element, and Deserialize leaves the reader on that element's
      // last token, so the loop stops at EndArray; an empty array [] gives an empty list.
      while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
      {
        var item = JsonSerializer.Deserialize<T>(ref reader, options);
        list.Add(item!);
      }
    }
    else
    {
      // A bare value such as 5 becomes the one-item list [5]; a JSON null item is added as null or
      // as the default.
      var single = JsonSerializer.Deserialize<T>(ref reader, options);
      list.Add(single!);
    }

    return list;
  }

  public override void Write(Utf8JsonWriter writer, List<T> value, JsonSerializerOptions options)
  {
    // A single item is written without brackets, so [7] is written as 7; empty and longer lists
    // are written as arrays.
    if (value.Count == 1)
    {
      JsonSerializer.Serialize(writer, value[0], options);
    }
    else
    {
      writer.WriteStartArray();
      foreach (var item in value)
      {
        JsonSerializer.Serialize(writer, item, options);
      }
      writer.WriteEndArray();
    }
  }
}
