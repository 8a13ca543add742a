namespace Zendavia.Shared.Contracts.Auth;

using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;

/// <summary>
/// Session-profile contract carried in a session response.
/// </summary>
public sealed record SessionResponseProfile(
    Guid Id,
    ProfileType Type,
    AgeGroupId AgeGroupId,
    long? LegacyId = null);
