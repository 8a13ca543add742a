/*
 * Manages family profiles for the current account over the profiles API and turns each
 * ProfileResponse into the app's FamilyRole model. Most methods send one request, log a warning
 * with the status code on failure, and return null, false or an empty list. Selecting a profile is
 * the stateful path. Every registered session service is reset for the switch before the request,
 * and the switch is then cancelled or ended depending on the outcome. After that the user session
 * is updated and the profile's linked skin is applied. SelectProfileResult carries the outcome and
 * separates an unauthorized rejection from other failures.
 */
using Microsoft.Extensions.Logging;
using Zendavia.Models;
using Zendavia.ApiClients.V2;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Appearance;
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Success is derived from Profile alone, so Unauthorized and Failed both report false, and only
/// IsUnauthorized tells them apart.
/// </summary>
public record SelectProfileResult(FamilyRole? Profile, bool IsUnauthorized)
{
    public bool Success => Profile is not null;

    public static SelectProfileResult Succeeded(FamilyRole profile) => new(profile, false);

    /// <summary>
    /// Expression-bodied, so each read builds a new instance; because this is a record, these
    /// instances compare equal by value.
    /// </summary>
    public static SelectProfileResult Unauthorized => new(null, true);

    public static SelectProfileResult Failed => new(null, false);
}

public class FamilyProfileService : ZendaviaServiceBase, IFamilyProfileService
{
    private readonly IProfilesApiClient _profilesApiClient;
    private readonly IUserSession _userSession;
    private readonly ProfileSkinApplier _profileSkinApplier;
    /// <summary>
    /// All registered session services; SelectProfile drives them as a group through the reset,
    /// cancel and end calls.
    /// </summary>
    private readonly IEnumerable<Abstractions.ISessionService> _sessionServices;

    public FamilyProfileService(
        ILogger<FamilyProfileService> logger,
        IProfilesApiClient profilesApiClient,
        IUserSession userSession,
        ProfileSkinApplier profileSkinApplier,
        IEnumerable<Abstractions.ISessionService> sessionServices)
        : base(logger)
    {
        _profilesApiClient = profilesApiClient;
        _userSession = userSession;
        _profileSkinApplier = profileSkinApplier;
        _sessionServices = sessionServices;
    }

    /// <summary>
    /// Gets all profiles for the current account.
    /// </summary>
    public async Task<List<FamilyRole>> GetAccountProfiles()
    {
        var response = await _profilesApiClient.GetAccountProfiles();

        // Requires a 2xx status and a body; a success with no body is logged and treated as a
        // failure.
        if (response is { IsSuccessStatusCode: true, Content: not null })
        {
            return response.Content.Select(MapToFamilyRole).ToList();
        }

        _logger.LogWarning("Failed to get account profiles: {StatusCode}", response.StatusCode);
        return [];
    }

    /// <summary>
    /// Updates a profile's display name, biography, and/or age group.
    /// </summary>
    public async Task<FamilyRole?> UpdateProfile(
        Guid profileId,
        string? displayName = null,
        string? biography = null,
        AgeGroupId? ageGroupId = null,
        Guid? profileImageId = null,
        bool removeProfileImage = false,
        IEnumerable<ParentalControlAction>? parentalControlActions = null)
    {
        // Optional arguments are forwarded as given, including nulls, and removeProfileImage
        // defaults to false.
        var request = new UpdateProfileRequest(displayName, biography, ageGroupId, profileImageId, removeProfileImage, parentalControlActions);
        var response = await _profilesApiClient.UpdateProfile(profileId, request);

        if (response is { IsSuccessStatusCode: true, Content: not null })
        {
            return MapToFamilyRole(response.Content);
        }

        _logger.LogWarning("Failed to update family profile: {StatusCode}", response.StatusCode);
        return null;
    }

    public async Task<FamilyRole?> CreateProfile(string displayName, AgeGroupId ageGroupId,
        string? pin = null,
        IEnumerable<ParentalControlAction>? parentalControlActions = null)
    {
        var request = new CreateFamilyProfileRequest(displayName, ageGroupId, pin,
            parentalControlActions);
        var response = await _profilesApiClient.CreateFamilyProfile(request);

        if (response is { IsSuccessStatusCode: true, Content: not null })
        {
            return MapToFamilyRole(response.Content);
        }

        _logger.LogWarning("Failed to create family profile: {StatusCode}", response.StatusCode);
        return null;
    }

    /// <summary>
    /// Sets the selected profile for the current session.
    /// </summary>
    public async Task<SelectProfileResult> SelectProfile(Guid profileId, string? pin = null)
    {
        // Awaited before the request, so the reset has finished before the API is asked to switch;
        // the finally block below pairs it with either a cancel or an end call.
        await _sessionServices.ResetAllForProfileSwitchAsync(_logger);

        // Declared outside the try so that the finally block and the code after it can inspect the
        // outcome; it stays null if the request throws.
        Refit.ApiResponse<ProfileResponse>? response = null;
        try
        {
            response = await _profilesApiClient.SelectProfile(profileId, new SelectProfileRequest(pin));

            if (response is { IsSuccessStatusCode: true, Content: not null })
            {
                // The session is updated only on a 2xx response with a body: the mapped role is
                // written first, then the id and age group.
                _userSession.CurrentFamilyRole = MapToFamilyRole(response.Content);
                _userSession.SelectProfile(response.Content.Id, response.Content.AgeGroupId);
            }
        }
        finally
        {
            // A request rejected with a client error rolls the profile switch back;
            // otherwise the switch is released.
            if (response is { IsSuccessStatusCode: false } &&
                response.StatusCode is >= (System.Net.HttpStatusCode)400 and < (System.Net.HttpStatusCode)500)
            {
                // For example, a 401 or 404 lands here, while a 500 goes to EndAllProfileSwitches
                // just as a success does.
                await _sessionServices.CancelAllProfileSwitchesAsync(_logger);
            }
            else
            {
                // Also reached when the request throws: response is still null, the pattern above
                // fails, the switches are ended, and the exception then propagates to the caller.
                _sessionServices.EndAllProfileSwitches();
            }
        }

        // Apply the selected profile's linked skin.
        if (response is { IsSuccessStatusCode: true, Content: not null })
        {
            try
            {
                // Runs only after the switch has been ended or cancelled, and uses the skin key
                // from the server's profile response.
                await _profileSkinApplier.ApplyAsync(response.Content.SelectedSkinKey);
            }
            catch (Exception ex)
            {
                // Never fail the profile switch over a skin failure; fall back to the
                // currently applied skin.
                _logger.LogWarning(ex,
                    "Failed to apply the selected profile's skin; keeping the current skin");
            }

            // If the session no longer points at this profile, do not report it as opened.
            var current = _userSession.CurrentProfileId;
            // The profile id is read again after the awaited skin step, so this check reflects the
            // session when the method returns, not when it was set above.
            if (current != response.Content.Id)
            {
                return SelectProfileResult.Failed;
            }

            return SelectProfileResult.Succeeded(MapToFamilyRole(response.Content));
        }

        // Reached for any non-success or bodiless response; only a 401 maps to Unauthorized, and
        // every other status maps to Failed.
        _logger.LogWarning("Failed to select profile: {StatusCode}", response.StatusCode);
        return response.StatusCode == System.Net.HttpStatusCode.Unauthorized
            ? SelectProfileResult.Unauthorized
            : SelectProfileResult.Failed;
    }

    public async Task<bool> DeleteProfile(Guid profileId)
    {
        var response = await _profilesApiClient.DeleteProfile(profileId);
        if (!response.IsSuccessStatusCode)
            _logger.LogWarning("Failed to delete profile: {StatusCode}", response.StatusCode);
        // The delete and PIN methods return only the success flag and never read a response body.
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> SetPin(Guid profileId, string pin, string? currentPin = null)
    {
        var request = new SetProfilePinRequest(pin, currentPin);
        var response = await _profilesApiClient.SetProfilePin(profileId, request);
        if (!response.IsSuccessStatusCode)
            _logger.LogWarning("Failed to set profile pin: {StatusCode}", response.StatusCode);
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> RemovePin(Guid profileId, string? currentPin = null)
    {
        var response = await _profilesApiClient.RemoveProfilePin(profileId, currentPin);
        if (!response.IsSuccessStatusCode)
            _logger.LogWarning("Failed to remove profile pin: {StatusCode}", response.StatusCode);
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> VerifyPin(Guid profileId, string pin)
    {
        var request = new VerifyProfilePinRequest(pin);
        // The verification result comes purely from the status code: any 2xx is true.
        var response = await _profilesApiClient.VerifyProfilePin(profileId, request);
        if (!response.IsSuccessStatusCode)
            _logger.LogWarning("Failed to verify profile pin: {StatusCode}", response.StatusCode);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Uploads a profile image for the given profile.
    /// </summary>
    public async Task<bool> UploadProfileImage(Guid profileId, FileUpload fileUpload)
    {
        // The byte array is wrapped in a MemoryStream that is disposed when the method exits,
        // after the awaited upload has finished with it.
        using var stream = new MemoryStream(fileUpload.File);
        var streamPart = new Refit.StreamPart(stream, fileUpload.FileName, fileUpload.Type);
        var response = await _profilesApiClient.UploadProfileImage(profileId, streamPart);

        if (!response.IsSuccessStatusCode)
        {
            _logger.LogWarning("Failed to upload profile image: {StatusCode}", response.StatusCode);
            return false;
        }

        return true;
    }

    private static FamilyRole MapToFamilyRole(ProfileResponse profile)
    {
        // Age groups map Child to Kid, Teen to Teen and Adult to Adult, and any other value falls
        // back to Adult; a null ParentalControls becomes an empty list, so consumers need no null
        // check.
        return new FamilyRole
        {
            ProfileId = profile.Id,
            FamilyName = profile.DisplayName,
            Biography = profile.Biography,
            ProfileAgeType = profile.AgeGroupId switch
            {
                AgeGroupId.Child => FamilyType.Kid,
                AgeGroupId.Teen => FamilyType.Teen,
                AgeGroupId.Adult => FamilyType.Adult,
                _ => FamilyType.Adult,
            },
            ProfileType = profile.Type,
            AgeGroupId = profile.AgeGroupId,
            HasPin = profile.HasPin,
            ProfileImageUrl = profile.ProfileImageUrl,
            ParentalControls = profile.ParentalControls ?? []
        };
    }
}
