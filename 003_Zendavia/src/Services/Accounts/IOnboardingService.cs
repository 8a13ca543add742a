/*
 * Exposes one call that returns an ApiResult wrapping a user session response.
 */
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Shared.Contracts.Auth;

namespace Zendavia.Services.Accounts;

public interface IOnboardingService
{
    Task<ApiResult<UserSessionResponse>> UserSelectedType();
}
