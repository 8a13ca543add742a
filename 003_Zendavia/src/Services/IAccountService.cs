/*
 * Account operations: register with email, password, display name and country id, log in with an
 * option to save login info, log out with a reason, and update or refresh settings.
 */
using Zendavia.Enums.Users;
using Zendavia.Models;
using Zendavia.Shared.Domain.Enums.Commerce;

namespace Zendavia.Services;

public interface IAccountService
{
    Task<ApiResult<string>> Register(string email, string password, string displayName, long countryId);

    Task<LoginResult> Login(string email, string password, bool saveLoginInfo);

    Task Logout(SessionEndReason reason);

    Task<bool> UpdatePassword();

    Task<bool> UpdateLanguage(long languageId);

    Task<bool> RefreshUserSession();
}
