/*
 * Calls the login, refresh, register and forgot-password routes. The first two return an
 * AccessTokenDto, Register returns a string, and ForgotPassword returns only status and error.
 */
using Zendavia.Shared.Dtos.v1;
using Refit;

namespace Zendavia.ApiClients
{
    public interface IAuthApiClient
    {
        [Post("/auth/login")]
        Task<ApiResponse<AccessTokenDto>> Authenticate(LoginDto loginDto);
        
        [Post("/auth/refresh")]
        Task<ApiResponse<AccessTokenDto>> RefreshToken(RefreshTokenDto refreshTokenDto);
        
        [Post("/auth/register")]
        Task<ApiResponse<string>> Register(RegisterDto registerDto);
        
        [Post("/auth/forgot")]
        Task<IApiResponse> ForgotPassword(ForgotPasswordDto forgotPasswordDto);
    }
}
