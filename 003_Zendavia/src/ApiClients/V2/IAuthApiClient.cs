/*
 * Logs in with a request body, refreshes, reads the current session and logs out.
 */
using Zendavia.Shared.Contracts.Auth;
using Refit;

namespace Zendavia.ApiClients.V2;

// Represents the native-app API client for V2 auth endpoints.
public interface IAuthApiClient
{
    [Post("/auth/login")]
    Task<ApiResponse<UserSessionResponse>> Login([Body] LoginRequest request);

    /// <summary>
    /// Sends no arguments, so any credential comes from the HTTP client itself.
    /// </summary>
    [Post("/auth/refresh")]
    Task<ApiResponse<UserSessionResponse>> Refresh();

    [Get("/auth/session")]
    Task<ApiResponse<UserSessionResponse>> GetSession();

    [Post("/auth/logout")]
    Task<IApiResponse> Logout();
}
