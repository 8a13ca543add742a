using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Front;

/// <summary>
/// Custom fields expected by Front Connect (string keys, e.g. "ID").
/// </summary>
public sealed record FrontCustomFields([property: JsonPropertyName("ID")] string Id);
