using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// How an AI chat session is oriented: toward recommending games, or toward answering about a specific one.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AiChatMode
{
    #region members

    /// <summary>GameDiscovery.</summary>
    GameDiscovery = 1,

    /// <summary>SpecificGame.</summary>
    SpecificGame = 2,

    #endregion
}
