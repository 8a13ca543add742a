using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The life cycle of a pending account: requested, confirmed, and then either finished or abandoned.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AccountCreationStatus
{
    #region members

    /// <summary>Requested. Stored 1.</summary>
    Requested = 1,

    /// <summary>EmailConfirmed. Stored 2.</summary>
    EmailConfirmed = 2,

    /// <summary>Cancelled.</summary>
    Cancelled = 3,

    /// <summary>Expired.</summary>
    Expired = 4,

    /// <summary>Completed.</summary>
    Completed = 5,

    #endregion
}
