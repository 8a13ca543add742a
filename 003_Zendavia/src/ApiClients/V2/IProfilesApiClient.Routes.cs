/*
 * Manages account profiles keyed by Guid: listing, creating, updating, deleting and selecting
 * them, plus skin, PIN, image, saved filters and opt-outs. Every profile-specific route puts the
 * profile Guid first in the path, and saved filters add a second Guid for the filter.
 */
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Domain.Enums;
using Refit;

namespace Zendavia.ApiClients.V2;

// Represents the native-app API client for V2 profile endpoints.
public interface IProfilesApiClient
{
    [Get("/profiles")]
    Task<ApiResponse<List<ProfileResponse>>> GetAccountProfiles();

    [Get("/profiles/{profileId}")]
    Task<ApiResponse<ProfileResponse>> GetProfile(Guid profileId);

    [Post("/profiles")]
    Task<ApiResponse<ProfileResponse>> CreateFamilyProfile([Body] CreateFamilyProfileRequest request);

    [Put("/profiles/{profileId}")]
    Task<ApiResponse<ProfileResponse>> UpdateProfile(Guid profileId, [Body] UpdateProfileRequest request);

    [Delete("/profiles/{profileId}")]
    Task<IApiResponse> DeleteProfile(Guid profileId);

    /// <summary>
    /// Selection sends a request body alongside the path id and returns the profile.
    /// </summary>
    [Post("/profiles/{profileId}/select")]
    Task<ApiResponse<ProfileResponse>> SelectProfile(Guid profileId, [Body] SelectProfileRequest request);

    [Put("/profiles/{profileId}/skin")]
    Task<ApiResponse<ProfileResponse>> SetProfileSkin(Guid profileId, [Body] SetProfileSkinRequest request);

    [Post("/profiles/{profileId}/pin")]
    Task<IApiResponse> SetProfilePin(Guid profileId, [Body] SetProfilePinRequest request);

    /// <summary>
    /// The current PIN is sent as a header, not a body; when it is null, Refit leaves the header
    /// off.
    /// </summary>
    [Delete("/profiles/{profileId}/pin")]
    Task<IApiResponse> RemoveProfilePin(
        Guid profileId,
        [Header("X-Zendavia-Profile-Pin")] string? currentPin = null);

    /// <summary>
    /// Verification returns only the status, so the caller reads success from the IApiResponse.
    /// </summary>
    [Post("/profiles/{profileId}/pin/verify")]
    Task<IApiResponse> VerifyProfilePin(Guid profileId, [Body] VerifyProfilePinRequest request);

    /// <summary>
    /// Multipart sends the stream as a form part named File instead of as a JSON body.
    /// </summary>
    [Multipart]
    [Post("/profiles/{profileId}/image")]
    Task<ApiResponse<ProfileResponse>> UploadProfileImage(Guid profileId, [AliasAs("File")] StreamPart file);

    [Get("/profiles/{profileId}/filters")]
    Task<ApiResponse<List<SavedFilterResponse>>> GetSavedFilters(Guid profileId);

    [Post("/profiles/{profileId}/filters")]
    Task<ApiResponse<SavedFilterResponse>> CreateSavedFilter(Guid profileId, [Body] CreateSavedFilterRequest request);

    [Put("/profiles/{profileId}/filters/{filterId}")]
    Task<ApiResponse<SavedFilterResponse>> UpdateSavedFilter(Guid profileId, Guid filterId, [Body] UpdateSavedFilterRequest request);

    [Delete("/profiles/{profileId}/filters/{filterId}")]
    Task<IApiResponse> DeleteSavedFilter(Guid profileId, Guid filterId);

    [Get("/profiles/{profileId}/opt-outs")]
    Task<ApiResponse<ProfileOptOutsResponse>> GetProfileOptOuts(Guid profileId);

    /// <summary>
    /// The opt-out key enum fills the path and no body is sent; the DELETE below uses the same
    /// route.
    /// </summary>
    [Put("/profiles/{profileId}/opt-outs/{optOutKey}")]
    Task<IApiResponse> SetProfileOptOut(Guid profileId, OptOutKey optOutKey);

    [Delete("/profiles/{profileId}/opt-outs/{optOutKey}")]
    Task<IApiResponse> RemoveProfileOptOut(Guid profileId, OptOutKey optOutKey);
}
