/*
 * Signs in with email and password and refreshes or ends the session. It stores, reads and deletes
 * saved credentials, clears stored data, and returns the access token.
 */
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Shared.Contracts.Auth;

namespace Zendavia.Services.Auth;

public interface IAuthService
{
    /// <summary>
    /// saveLoginInfo defaults to true.
    /// </summary>
    Task<ApiResult<UserSessionResponse>> Authenticate(string email, string password, bool saveLoginInfo = true);
    Task<ApiResult<UserSessionResponse>> RefreshSession();
    Task Logout();
    Task SaveLoginInfo(string email, string password);
    void DeleteLoginInfo();
    void DeleteLegacyRestartData();
    void ClearAllData();

    Task<string> GetSavedEmail();
    Task<string> GetSavedPassword();

    Task<string> GetAccessToken();
}
