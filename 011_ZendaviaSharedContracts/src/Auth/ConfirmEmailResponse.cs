namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Response containing the confirmation ID for the next registration step.
/// </summary>
public sealed record ConfirmEmailResponse(Guid ConfirmationId);
