using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// A yes-or-no property of a game that a game filter can test.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterBooleanType
{
    #region members

    /// <summary>
    /// Stored 1.
    /// </summary>
    Hidden = 1,

    /// <summary>
    /// Stored 2.
    /// </summary>
    Favorited = 2,

    /// <summary>
    /// Stored 3.
    /// </summary>
    Installed = 3,

    /// <summary>
    /// Stored 4.
    /// </summary>
    Streamable = 4,

    /// <summary>
    /// Stored 5.
    /// </summary>
    HasMods = 5,

    #endregion
}
