using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Auth;

/// <summary>
/// Base for token requests: each subclass fixes grant_type, and every request must carry client_id
/// and client_secret.
/// </summary>
public abstract class BaseAuth0TokenRequest
{
  [JsonPropertyName("grant_type")]
  public abstract string GrantType { get; }

  [JsonPropertyName("client_id")]
  public required string ClientId { get; set; }

  [JsonPropertyName("client_secret")]
  public required string ClientSecret { get; set; }
}
