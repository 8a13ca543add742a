namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Tokens returned by login and refresh.
/// </summary>
public class AccessTokenDto
{
    public required string AccessToken { get; set; }
    public required string RefreshToken { get; set; }
    public DateTime ExpiresAt { get; set; }
}
