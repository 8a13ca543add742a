using NodaTime;

namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Result of a successful flow creation.
/// </summary>
public sealed record CreateFlowResponse(string Handle, Instant ExpiresAt);
