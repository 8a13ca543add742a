using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// Whether a company took the develop or the publish role on a game.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameCompanyRole
{
    #region members

    /// <summary>
    /// Develop. Stored 1.
    /// </summary>
    Developer = 1,

    /// <summary>Publish. Stored 2.</summary>
    Publisher = 2,

    #endregion
}
