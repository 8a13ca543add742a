using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The shape of the identifiers a partner uses for a perspective.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExternalIdType
{
    #region members

    /// <summary>
    /// External source has no external IDs.
    /// </summary>
    NotApplicable = 0,

    /// <summary>
    /// External source ID is a number.
    /// </summary>
    Integer = 1,

    /// <summary>
    /// External source ID is a string.
    /// </summary>
    String = 2,

    /// <summary>
    /// External source ID is a UUID.
    /// </summary>
    Uuid = 3,

    #endregion
}
