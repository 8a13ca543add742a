using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Represents external id types, intended for validation usage.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExternalIdType
{
    /// <summary>
    /// Indicates there is no id associated with the value.
    /// </summary>
    NotApplicable,
    /// <summary>
    /// Indicates the external Id is considered an integer.
    /// </summary>
    Integer,
    /// <summary>
    /// Indicates the external Id is considered a string.
    /// </summary>
    String,
    /// <summary>
    /// Indicates the external id is considered a uppercase standard formatted UUID.
    /// </summary>
    Uuid
}
