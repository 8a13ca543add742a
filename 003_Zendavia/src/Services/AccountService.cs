/*
 * Registers users, signs them in and out, and keeps the shared user session in step with the auth
 * and accounts APIs. Login authenticates first, then StartSessionAsync loads and maps the account,
 * starts the session with it, selects the profile, stores the ZendaviaPlus flag, starts the
 * session again from the server's session response and applies the active profile's skin. Logout
 * resets every session service, calls the server logout only for user-initiated ends, drops
 * cookies and clears the session on the main thread. RefreshUserSession copies the server's
 * subscription flag onto the current user. Register and Login turn failures and exceptions into
 * result objects carrying an ApiError.
 */
using System.Text.Json;
using Mapster;
using MapsterMapper;
using Refit;
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Appearance;
using Zendavia.Services.Auth;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Enums.Users;
using NodaTime;
using Microsoft.Extensions.Logging;
using Zendavia.Resources.Strings;
using Zendavia.StateManagement;
using Zendavia.Utilities.Json;

namespace Zendavia.Services;

public class AccountService : ZendaviaServiceBase, IAccountService
{
    #region Fields
    private readonly IMapper _mapper;
    private readonly ProfileSkinApplier _profileSkinApplier;
    private readonly IAuthService _authService;
    private readonly IAuthApiClient _authApiClient;
    private readonly IAccountsApiClient _accountsApiClient;
    private readonly IUserSession _userSession;
    /// <summary>
    /// Every registered ISessionService; Logout resets all of them together through
    /// ResetAllForLogoutAsync.
    /// </summary>
    private readonly IEnumerable<ISessionService> _sessionServices;
    private readonly Zendavia.ApiClients.V2.IProfilesApiClient _profilesApiClient;
    private readonly IZendaviaPlusService _zendaviaPlusService;
    private readonly ISessionCookieService _sessionCookieService;
    /// <summary>
    /// Lets Logout run ClearSession on the main thread and wait for it.
    /// </summary>
    private readonly LormeDor.Core.Services.IMainThreadDispatcher _mainThreadDispatcher;
    #endregion

    #region Constructor
    public AccountService(
        ILogger<AccountService> logger,
        IMapper mapper,
        ProfileSkinApplier profileSkinApplier,
        IAuthService authService,
        IAuthApiClient authApiClient,
        IAccountsApiClient accountsApiClient,
        IUserSession userSession,
        IEnumerable<ISessionService> sessionServices,
        Zendavia.ApiClients.V2.IProfilesApiClient profilesApiClient,
        IZendaviaPlusService zendaviaPlusService,
        ISessionCookieService sessionCookieService,
        LormeDor.Core.Services.IMainThreadDispatcher mainThreadDispatcher)
        : base(logger)
    {
        _mapper = mapper;
        _profileSkinApplier = profileSkinApplier;
        _authService = authService;
        _authApiClient = authApiClient;
        _accountsApiClient = accountsApiClient;
        _userSession = userSession;
        _sessionServices = sessionServices;
        _profilesApiClient = profilesApiClient;
        _zendaviaPlusService = zendaviaPlusService;
        _sessionCookieService = sessionCookieService;
        _mainThreadDispatcher = mainThreadDispatcher;
    }
    #endregion

    #region IAccountService Implementation
    /// <summary>
    /// Returns a success text only for a success status code; otherwise it tries to read an
    /// ApiError from the error body and falls back to a generic localized UnknownError.
    /// </summary>
    public async Task<ApiResult<string>> Register(string email, string password, string displayName, long countryId)
    {
        try
        {
            var dto = new RegisterDto
            {
                Email = email,
                Password = password,
                DisplayName = displayName,
                CountryId = countryId,
                RecaptchaToken = string.Empty,
                RequestId = Guid.NewGuid(),
                RequestHash = "BLAH"
            };
            var response = await _authApiClient.Register(dto);

            if (response.IsSuccessStatusCode)
            {
                return ApiResult<string>.SuccessResult("Registration successful");
            }

            // Every part must hold: an error exists, its body is not blank, and the body
            // deserializes to a non-null ApiError; if any part fails, control falls through to the
            // generic error below.
            if (response.HasResponseError(out var exception) && !string.IsNullOrWhiteSpace(exception.Content) && JsonUtilities.Deserialize<ApiError>(exception.Content) is { } apiError)
            {
                return ApiResult<string>.FailureResult(apiError);
            }

            return ApiResult<string>.FailureResult(new ApiError("UnknownError", Strings.Common_Errors_SomethingWrong));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Registration failed unexpectedly");
            // Unlike Login, an unexpected exception here surfaces its own message rather than the
            // localized text.
            return ApiResult<string>.FailureResult(new ApiError("UnknownError", ex.Message));
        }
    }

    /// <summary>
    /// saveLoginInfo is handed through to Authenticate unchanged; only a response that explicitly
    /// reports Success false ends the login before the session stage.
    /// </summary>
    public async Task<LoginResult> Login(string email, string password, bool saveLoginInfo = true)
    {
        try
        {
            // Stage 1: authenticate the credentials.
            var response = await _authService.Authenticate(email, password, saveLoginInfo);
            if (response is { Success: false })
            {
                // The auth service's own error is passed back as is.
                return LoginResult.FailureResult(response.Error);
            }

            // Stage 2: hydrate account + profile + session.
            return await StartSessionAsync(response.Data);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Login failed unexpectedly");
            // Any exception from either stage, including everything in StartSessionAsync, ends
            // here as the generic localized error.
            return LoginResult.FailureResult(new ApiError("UnknownError", Strings.Common_Errors_SomethingWrong));
        }
    }

    /// <summary>
    /// session may be null; the account is fetched first, and if that fails nothing in the user
    /// session is touched.
    /// </summary>
    private async Task<LoginResult> StartSessionAsync(UserSessionResponse? session)
    {
        var account = await GetAccount();

        if (account is null)
            return LoginResult.FailureResult(new ApiError("UnknownError", Strings.Common_Errors_SomethingWrong));

        // A missing session counts as no ZendaviaPlus.
        account.HasZendaviaPlus = session?.HasZendaviaPlus ?? false;
        // The session is started from the account first and, when present, from the server session
        // later; both calls run in this order on every successful path.
        _userSession.StartSession(account);

        _userSession.SelectProfile(
            session?.Profile?.Id,
            session?.Profile?.AgeGroupId);

        // The flag is read after the profile is selected and stored on the session for later
        // checks.
        var zendaviaPlusFlag = await _zendaviaPlusService.IsZendaviaPlusEnabled();

        _userSession.ZendaviaPlusFlag = zendaviaPlusFlag;

        if (session is not null)
        {
            _userSession.StartSession(session);
        }

        // Checked after both StartSession calls; if the session is still not authenticated, login
        // fails and no skin is applied.
        if (!_userSession.IsAuthenticated)
            return LoginResult.FailureResult(new ApiError(
            "UnknownError",
            Strings.Common_Errors_SomethingWrong));

        string? profileSkinKey = null;
        // The skin is looked up only when the session names an active profile; a failed lookup is
        // logged and leaves profileSkinKey null instead of failing the login.
        if (session?.Profile?.Id is { } activeProfileId)
        {
            try
            {
                var profile = await _profilesApiClient.GetProfile(activeProfileId);
                profileSkinKey = profile.Content?.SelectedSkinKey;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to load selected skin for active profile {ProfileId}", activeProfileId);
            }
        }

        // Runs on every path that passed the authentication check, with a null key when there is
        // no profile or the lookup failed.
        await _profileSkinApplier.ApplyAsync(profileSkinKey);

        return LoginResult.SuccessResult();
    }

    /// <summary>
    /// Session services are reset first; the server logout and ClearAllData run only for
    /// SessionEndReason.UserInitiated, so other reasons keep the auth service's stored data.
    /// </summary>
    public async Task Logout(SessionEndReason reason)
    {
        await _sessionServices.ResetAllForLogoutAsync(_logger);

        if (reason == SessionEndReason.UserInitiated)
        {
            await _authService.Logout();
            _authService.ClearAllData();
        }

        // Drop the session cookies before clearing identity state.
        _sessionCookieService.ClearSessionCookies();

        // Awaited, so Logout completes only after the session has been cleared on the main thread.
        await _mainThreadDispatcher.InvokeOnMainThreadAsync(() => _userSession.ClearSession());
    }

    /// <summary>
    /// Returns null for an unsuccessful or empty response; otherwise the response body is mapped to
    /// the app's Account model through the Mapster mapper.
    /// </summary>
    private async Task<Models.Account?> GetAccount()
    {
        var response = await _accountsApiClient.GetAccount();
        if (!response.IsSuccessful || response.Content is null)
        {
            return null;
        }

        return _mapper.Map<Models.Account>(response.Content);
    }

    // Returns false when the refresh response is unusable so callers can retry.
    public async Task<bool> RefreshUserSession()
    {
        var response = await _authService.RefreshSession();
        // A failed refresh or one without data is logged and reported as false, leaving the local
        // flag untouched.
        if (!response.Success || response.Data is not { } session)
        {
            _logger.LogWarning("Refresh session failed; subscription state was not updated.");
            return false;
        }

        // With no signed-in user there is nothing to update, so this also returns false, without a
        // log entry.
        if (_userSession.CurrentUser is null)
        {
            return false;
        }

        // Mirror the server's authoritative flag onto the local account so the gate flips immediately.
        _userSession.CurrentUser.HasZendaviaPlus = session.HasZendaviaPlus;
        return true;
    }

    /// <summary>
    /// Only the success status code decides the result; the response body is ignored.
    /// </summary>
    public async Task<bool> UpdatePassword()
    {
        var response = await _accountsApiClient.UpdatePassword();
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Same rule as UpdatePassword: true only for a success status code.
    /// </summary>
    public async Task<bool> UpdateLanguage(long languageId)
    {
        var response = await _accountsApiClient.UpdateLanguage(languageId);
        return response.IsSuccessStatusCode;
    }
    #endregion
}
