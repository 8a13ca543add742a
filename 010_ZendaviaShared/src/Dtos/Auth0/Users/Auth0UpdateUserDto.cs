/*
 * Update payload holding only the app_metadata object, serialized under that snake_case key.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Users;

public class Auth0UpdateUserDto
{
    [JsonPropertyName("app_metadata")]
    public Auth0AppMetadata AppMetadata { get; set; } = null!;
}
