/*
 * Carries one refresh token, which must be set.
 */
namespace Zendavia.Shared.Dtos.v1;

public class RefreshTokenDto
{
    public required string RefreshToken { get; set; }
}
