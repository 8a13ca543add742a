using Zendavia.Shared.Domain.Enums.Auth;

namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Request to start an auth flow. All fields are optional.
/// </summary>
public sealed record CreateFlowRequest(
    FlowHandlePurpose? Purpose,
    StepUpTier? Tier,
    string? CodeChallenge);
