/*
 * Wraps the onboarding client's account-type selection call in an ApiResult. On success it carries
 * the returned session. Otherwise a warning with the status code is logged and a generic localised
 * error is returned.
 */
using System.Threading.Tasks;
using Zendavia.ApiClients.V2;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Contracts.Auth;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class OnboardingService : IOnboardingService
{
    private readonly IOnboardingClient _onboardingClient;
    private readonly ILogger<OnboardingService> _logger;

    public OnboardingService(IOnboardingClient onboardingClient, ILogger<OnboardingService> logger)
    {
        _onboardingClient = onboardingClient;
        _logger = logger;
    }

    /// <summary>
    /// A failed call or a missing session becomes the generic error.
    /// </summary>
    public async Task<ApiResult<UserSessionResponse>> UserSelectedType()
    {
        var response = await _onboardingClient.UserSelectedType();

        // A successful status with an empty body also counts as failure, since the caller needs
        // the session.
        if (!response.IsSuccessful || response.Content == null)
        {
            _logger.LogWarning("Account type selection failed: {StatusCode}", (int?)response.StatusCode);
            // The error code is fixed, so callers cannot tell a server error from a missing body.
            return ApiResult<UserSessionResponse>.FailureResult(new ApiError("UnknownError",
                Strings.Common_Errors_SomethingWrong));
        }

        return ApiResult<UserSessionResponse>.SuccessResult(response.Content);
    }
}
