//-:cnd:noEmit
using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The life cycle of a requested account deletion.
/// </summary>
/// <remarks>
/// Stored in the range <c>[100, 600]</c>, so it does not share values with the account creation life cycle.
/// </remarks>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AccountDeletionStatus
{
    #region members

    /// <summary>Requested. Stored 100.</summary>
    Requested = 100,

    /// <summary>EmailConfirmed. Stored 200.</summary>
    EmailConfirmed = 200,

    /// <summary>Cancelled.</summary>
    Cancelled = 300,

    /// <summary>Expired.</summary>
    Expired = 400,

    /// <summary>ManualSteps. Stored 500.</summary>
    ManualSteps = 500,

    /// <summary>Completed.</summary>
    Completed = 600,

    #endregion
}
