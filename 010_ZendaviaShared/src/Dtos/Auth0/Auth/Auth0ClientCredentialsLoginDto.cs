/*
 * Token request for the client credentials grant: GrantType is fixed, audience is required, and
 * organization is optional.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.Auth0.Auth;

public class Auth0ClientCredentialsLoginDto : BaseAuth0TokenRequest
{
  public override string GrantType { get; } = "client_credentials";

  [JsonPropertyName("audience")]
  public required string Audience { get; set; }

  [JsonPropertyName("organization")]
  public string? Organization { get; set; }
}
