using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Users;

/// <summary>
/// Carries a required list of role names under the JSON key roles.
/// </summary>
public class Auth0UserRolesDto
{
    [JsonPropertyName("roles")]
    public required List<string> Roles { get; set; }
}
