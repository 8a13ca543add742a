namespace Zendavia.Shared.Dtos.Auth0.Users;

/// <summary>
/// Holds no properties, so it serializes as an empty JSON object.
/// </summary>
public class Auth0AppMetadata
{
}
