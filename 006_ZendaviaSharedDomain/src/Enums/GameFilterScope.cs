using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// How far a game filter reaches: wall to wall, or down to one profile's library.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterScope
{
    #region members

    /// <summary>Stored 1.</summary>
    Global = 1,

    /// <summary>Stored 2.</summary>
    Profile = 2,

    #endregion
}
