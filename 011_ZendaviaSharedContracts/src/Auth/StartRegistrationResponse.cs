namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// Represents the response returned after initiating the registration process for a new user account.
/// </summary>
public sealed record StartRegistrationResponse(Guid RegistrationId);
