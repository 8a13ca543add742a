/*
 * Sends a forgot-password request for an email through the auth client and reports only whether
 * the HTTP status was a success.
 */
using Zendavia.ApiClients;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services;

public class ForgotServices : ZendaviaServiceBase, IForgotService
{
    private readonly IAuthApiClient _authApiClient;

    public ForgotServices(
        ILogger<ForgotServices> logger,
        IAuthApiClient authApiClient
        ) : base(logger)
    {
        _authApiClient = authApiClient;
    }

    public async Task<bool> ForgotPassword(string email)
    {
        var forgotPasswordDto = new ForgotPasswordDto
        {
            Email = email
        };

        var response = await _authApiClient.ForgotPassword(forgotPasswordDto);

        // The response body is ignored, and any non-success status gives false.
        return response.IsSuccessStatusCode;
    }
}
