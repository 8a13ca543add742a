using Zendavia.Shared.Domain.Enums.Auth;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Public projection of the caller's session.
/// All fields are nullable except the session identifier, state,
/// surface and the boolean flags.
/// </summary>
public sealed record CurrentSessionResponse(
    Guid SessionId,
    CurrentSessionState State,
    SessionSurface Surface,
    bool RememberMe,
    Guid? AccountId,
    string? LegacyAccountId,
    CountryId? CountryId,
    bool HasZendaviaPlus,
    bool IsAccountTypeSelected,
    SessionResponseProfile? Profile);
