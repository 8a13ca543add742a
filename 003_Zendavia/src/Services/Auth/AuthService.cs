/*
 * Connects the auth API client, secure storage and the exception reporter. Authenticate sends a
 * login request and turns failures into localized ApiErrors. On success it can store the email and
 * password in secure storage. RefreshSession and Logout call their endpoints. The storage helpers
 * save, read and remove the stored credentials and restart keys. Saving and reading catch and log
 * storage exceptions and do not rethrow them. Breadcrumbs are left for login attempts, their
 * outcome and logout requests.
 */
using System.Net;
using Zendavia.ApiClients.V2;
using Zendavia.Enums.Users;
using Zendavia.Extensions;
using Zendavia.Logging;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Contracts.Auth;
using Microsoft.Extensions.Logging;
using LormeDor.Core.Services;
using SecureStorageKey = LormeDor.Core.Services.SecureStorageKey;

namespace Zendavia.Services.Auth;

public class AuthService : IAuthService
{
    private readonly IAuthApiClient _apiClient;
    private readonly ILogger<IAuthService> _logger;
    private readonly ISecureStorageService _secureStorage;
    private readonly IExceptionReporter _exceptionReporter;

    public AuthService(IAuthApiClient apiClient,
        ILogger<IAuthService> logger, ISecureStorageService secureStorage, IExceptionReporter exceptionReporter)
    {
        _apiClient = apiClient;
        _logger = logger;
        _secureStorage = secureStorage;
        _exceptionReporter = exceptionReporter;
    }

    public async Task<ApiResult<UserSessionResponse>> Authenticate(string email, string password,
        bool saveLoginInfo = true)
    {
        _exceptionReporter.LeaveBreadcrumb("Login attempted");
        var loginRequest = new LoginRequest(email, password, saveLoginInfo);
        var authResult = await _apiClient.Login(loginRequest);

        // A successful status with a null body also counts as a failure. For example, 401 gives
        // AuthError with the incorrect-credentials text, while 500, or 200 with no content, gives
        // UnknownError with the generic message.
        if (!authResult.IsSuccessful || authResult.Content == null)
        {
            _exceptionReporter.LeaveBreadcrumb("Login failed", new Dictionary<string, string>
            {
                ["statusCode"] = ((int?)authResult.StatusCode)?.ToString() ?? "none"
            });
            return authResult.StatusCode == HttpStatusCode.Unauthorized
                ? ApiResult<UserSessionResponse>.FailureResult(
                    new ApiError("AuthError", Strings.PublicPages_Login_IncorrectCredentials))
                : ApiResult<UserSessionResponse>.FailureResult(new ApiError("UnknownError",
                    Strings.Common_Errors_SomethingWrong));
        }

        _exceptionReporter.LeaveBreadcrumb("Login succeeded");
        // Credentials are written only after a successful login, so a failed attempt leaves
        // earlier saved values alone. Storage errors are logged inside SaveLoginInfo and do not
        // change the successful result.
        if (saveLoginInfo)
            await SaveLoginInfo(email, password);
        return ApiResult<UserSessionResponse>.SuccessResult(authResult.Content);
    }

    public async Task<ApiResult<UserSessionResponse>> RefreshSession()
    {
        var authResult = await _apiClient.Refresh();
        // This checks IsSuccessStatusCode, where Authenticate checks IsSuccessful. Every failure
        // here maps to AuthError with a fixed, unlocalized message.
        if (!authResult.IsSuccessStatusCode || authResult.Content == null)
            return ApiResult<UserSessionResponse>.FailureResult(new ApiError("AuthError", "Session refresh failed"));

        return ApiResult<UserSessionResponse>.SuccessResult(authResult.Content);
    }

    public async Task Logout()
    {
        _exceptionReporter.LeaveBreadcrumb("Logout requested");
        // Exceptions from the logout call are logged and swallowed, so the returned task completes
        // normally even when the call throws.
        try
        {
            await _apiClient.Logout();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "V2 logout endpoint call failed.");
        }
    }

    /// <summary>
    /// The email is written before the password. If the second write throws, the email stays stored
    /// without a password, and the error is only logged.
    /// </summary>
    public async Task SaveLoginInfo(string email, string password)
    {
        try
        {
            await _secureStorage.SetAsync(SecureStorageKey.Email, email);
            await _secureStorage.SetAsync(SecureStorageKey.Password, password);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "SecureStorage failed to save login info");
        }
    }

    /// <summary>
    /// Unlike the save and read helpers, removal has no try/catch, so any exception from Remove
    /// reaches the caller, including callers of ClearAllData.
    /// </summary>
    public void DeleteLoginInfo()
    {
        _secureStorage.Remove(SecureStorageKey.Email);
        _secureStorage.Remove(SecureStorageKey.Password);
    }

    public void ClearAllData()
    {
        DeleteLoginInfo();
        DeleteLegacyRestartData();
    }

    /// <summary>
    /// The task always completes with null, and nothing is read from storage.
    /// </summary>
    public Task<string?> GetAccessToken() => Task.FromResult<string?>(null);

    /// <summary>
    /// The result is null both when storage throws and when GetAsync itself yields null, so callers
    /// cannot tell a failure from a missing value.
    /// </summary>
    public async Task<string?> GetSavedEmail()
    {
        try
        {
            return await _secureStorage.GetAsync(SecureStorageKey.Email);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "SecureStorage failed to retrieve saved email");
            return null;
        }
    }

    public async Task<string?> GetSavedPassword()
    {
        try
        {
            return await _secureStorage.GetAsync(SecureStorageKey.Password);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "SecureStorage failed to retrieve saved password");
            return null;
        }
    }

    /// <summary>
    /// Clears the restart keys kept in secure storage; it is called from ClearAllData, so
    /// signing out also drops them.
    /// </summary>
    public void DeleteLegacyRestartData()
    {
        _secureStorage.Remove(SecureStorageKey.RestartEmail);
        _secureStorage.Remove(SecureStorageKey.RestartPassword);
        _secureStorage.Remove(SecureStorageKey.RestartPin);
        _secureStorage.Remove(SecureStorageKey.RestartSessionCookies);
    }
}
