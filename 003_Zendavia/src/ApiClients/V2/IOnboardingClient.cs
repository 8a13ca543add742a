using Zendavia.Shared.Contracts.Auth;
using Refit;

namespace Zendavia.ApiClients.V2;

// Represents the native-app API client for V2 onboarding endpoints.
public interface IOnboardingClient
{
    /// <summary>
    /// This call has no body and returns a fresh session that reflects the chosen account type.
    /// </summary>
    [Post("/onboarding/account-type")]
    Task<ApiResponse<UserSessionResponse>> UserSelectedType();
}
