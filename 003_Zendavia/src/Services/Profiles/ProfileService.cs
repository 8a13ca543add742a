using Zendavia.ApiClients.V2;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Domain.Enums;
using Zendavia.StateManagement;

namespace Zendavia.Services.Profiles;

/// <summary>
/// Reads and changes the selected gaming profile's opt-outs through the V2 profiles API, caching the set of
/// opt-outs for the active profile.
/// </summary>
public class ProfileService : ZendaviaServiceBase, IProfileService
{
    private readonly IProfilesApiClient _profilesApiClient;
    private readonly IUserSession _userSession;

    /// <summary>
    /// One permit, so at most one opt-out fetch runs at a time; the fast path in GetOptOutsAsync
    /// reads the cache without it.
    /// </summary>
    private readonly SemaphoreSlim _optOutLock = new(1, 1);
    private HashSet<OptOutKey>? _cachedOptOuts;
    private Guid? _cachedProfileId;

    public ProfileService(
        ILogger<ProfileService> logger,
        IProfilesApiClient profilesApiClient,
        IUserSession userSession)
        : base(logger)
    {
        _profilesApiClient = profilesApiClient;
        _userSession = userSession;
    }

    public async Task<bool> IsOptedOutAsync(OptOutKey key)
    {
        return (await GetOptOutsAsync()).Contains(key);
    }

    public async Task SetOptOutAsync(OptOutKey key)
    {
        // The mutation reaches the shared cached set only when the session still holds the profile
        // captured before the call, so a request that finishes after a profile switch never edits
        // the new profile's set.
        var profileId = _userSession.ProfileId; // capture up front so the cache stays correct if the profile switches mid-call

        var response = await _profilesApiClient.SetProfileOptOut(profileId, key);
        if (response.IsSuccessStatusCode)
        {
            // The set comes back through the cache getter, so a cold cache is fetched first and
            // the key is then added to the server's fresh state.
            if (_userSession.CurrentProfileId == profileId)
                (await GetOptOutsAsync()).Add(key);
        }
        else
        {
            _logger.LogWarning("Failed to set opt-out {OptOutKey} for profile {ProfileId}: {StatusCode}", key, profileId, response.StatusCode);
        }
    }

    public async Task RemoveOptOutAsync(OptOutKey key)
    {
        var profileId = _userSession.ProfileId; // capture up front so the cache stays correct if the profile switches mid-call

        var response = await _profilesApiClient.RemoveProfileOptOut(profileId, key);
        if (response.IsSuccessStatusCode)
        {
            if (_userSession.CurrentProfileId == profileId)
                (await GetOptOutsAsync()).Remove(key);
        }
        else
        {
            _logger.LogWarning("Failed to remove opt-out {OptOutKey} for profile {ProfileId}: {StatusCode}", key, profileId, response.StatusCode);
        }
    }

    /// <summary>
    /// Returns the opt-outs for the currently selected gaming profile. Cached per-profile; refresh happens when the selected
    /// profile changes. Concurrent callers wait on <see cref="_optOutLock"/> so only one request is made.
    /// </summary>
    private async Task<HashSet<OptOutKey>> GetOptOutsAsync()
    {
        var profileId = _userSession.ProfileId;

        // Lock-free fast path: a non-null cache for the same profile id is returned without
        // waiting.
        if (_cachedOptOuts is not null && _cachedProfileId == profileId)
            return _cachedOptOuts;

        await _optOutLock.WaitAsync();
        try
        {
            // Checked again under the lock because a caller that was waiting may find the set
            // already loaded by the caller ahead of it.
            if (_cachedOptOuts is not null && _cachedProfileId == profileId)
                return _cachedOptOuts;

            var response = await _profilesApiClient.GetProfileOptOuts(profileId);
            // A failed or empty response is cached as an empty set, so later calls report "not
            // opted out" for this profile until the profile changes.
            _cachedOptOuts = response is { IsSuccessStatusCode: true, Content: not null }
                ? [.. response.Content.OptOutKeys]
                : [];
            // The id is written after the set, and both only while the lock is held.
            _cachedProfileId = profileId;

            if (!response.IsSuccessStatusCode)
                _logger.LogWarning("Failed to get opt-outs for profile {ProfileId}: {StatusCode}", profileId, response.StatusCode);

            return _cachedOptOuts;
        }
        finally
        {
            _optOutLock.Release();
        }
    }

}
