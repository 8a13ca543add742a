using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Auth;

/// <summary>
/// Adds an optional organization key to the password-change body; visible only inside this
/// assembly.
/// </summary>
internal class Auth0OrganizationChangePasswordDto : Auth0ChangePasswordDto
{
    [JsonPropertyName("organization")]
    public string? Organization { get; set; }
}
