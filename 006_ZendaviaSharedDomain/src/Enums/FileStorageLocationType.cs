using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// Where the bytes behind a file perspective actually live.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileStorageLocationType
{
    #region members

    /// <summary>
    /// Stored in Zendavia Digital Ocean bucket.
    /// </summary>
    ZendaviaBucket = 1,

    /// <summary>
    /// Just a web address. Might not be under our control.
    /// </summary>
    Internet = 2,

    /// <summary>
    /// Local to the current runtime.
    /// </summary>
    Local = 3,

    #endregion
}
