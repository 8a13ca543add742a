/*
 * Carries an issued token pair with its type, expiry values, account ID and client ID. The
 * property names are snake_case, so default serializer settings emit exactly these names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.v1;

public class TokenResponse
{
    public required string token_type { get; set; }
    public required string access_token { get; set; }
    public required string refresh_token { get; set; }
    public DateTime expires_at { get; set; }
    public int expires_in { get; set; }
    public DateTime refresh_expires_at { get; set; }
    public required string account_id { get; set; }
    public required string client_id { get; set; }
}
