/*
 * Carries client id, connection and email, each required, serialized under the lowercase JSON keys
 * client_id, connection and email.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Auth;

public class Auth0ChangePasswordDto
{
    [JsonPropertyName("client_id")]
    public required string ClientId { get; set; }

    [JsonPropertyName("connection")]
    public required string Connection { get; set; }

    [JsonPropertyName("email")]
    public required string Email { get; set; }
}
