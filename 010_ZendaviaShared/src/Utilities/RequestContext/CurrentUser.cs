namespace Zendavia.Shared.Utilities.RequestContext;

/// <summary>
/// Signed-in user for a request; AccountId, admin flags, permissions and roles must be set when it
/// is built.
/// </summary>
public class CurrentUser
{
    /// <summary>
    ///     This is the GUID, modern id, account id from solrelio
    /// </summary>
    public required string AccountId { get; init; }

    /// <summary>
    ///     Legacy account id (PK of account; not the user id)
    /// </summary>
    public string LegacyAccountId { get; init; }

    /// <summary>
    ///     The current profile Id of the account.
    /// </summary>
    public Guid? ProfileId { get; init; }

    /// <summary>
    /// These are null when the account has no active profile data.
    /// </summary>
    public int? AgeGroupId { get; init; }
    public int? ProfileType { get; init; }
    public bool HasZendaviaPlus { get; init; }

    public required bool IsAdmin { get; init; }
    public required bool IsSuperAdmin { get; init; }
    public required IReadOnlyCollection<string> Permissions { get; init; }
    public required IReadOnlyCollection<string> Roles { get; init; }

    /// <summary>
    /// The org members below stay only for older callers; new code should not rely on them.
    /// </summary>
    [Obsolete("Relic from the original auth implementation, subject to change")]
    public long? SuperDeveloperOrgId { get; init; }
    [Obsolete("Relic from the original auth implementation, subject to change")]
    public long? SuperKreatorOrgId { get; init; }
    [Obsolete("Relic from the original auth implementation, subject to change")]
    public List<long> DeveloperOrgIds { get; init; } = [];
    [Obsolete("Relic from the original auth implementation, subject to change")]
    public List<long> KreatorOrgIds { get; init; } = [];
}
