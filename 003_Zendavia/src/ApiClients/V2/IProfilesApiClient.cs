/*
 * Declares the profile endpoints as a Refit interface: Refit builds the implementation, filling
 * route placeholders from same-named parameters and serializing [Body] arguments. Methods
 * returning ApiResponse or IApiResponse hand back the status and error instead of throwing on
 * non-success codes, so callers must check them.
 */
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Domain.Enums;
using Refit;

namespace Zendavia.ApiClients.V2;

public interface IProfilesApiClient
{
    /// <summary>
    /// A null currentPin makes Refit leave the X-Zendavia-Profile-Pin header out, so the request goes
    /// without a PIN.
    /// </summary>
    [Delete("/profiles/{profileId}/pin")]
    Task<IApiResponse> RemoveProfilePin(Guid profileId,
        [Header("X-Zendavia-Profile-Pin")]
        string? currentPin = null);

    [Delete("/profiles/{profileId}/filters/{filterId}")]
    Task<IApiResponse> DeleteSavedFilter(Guid profileId, Guid filterId);

    /// <summary>
    /// The OptOutKey value is written into the path by Refit's URL parameter formatter, so the
    /// server must accept that text form.
    /// </summary>
    [Delete("/profiles/{profileId}/opt-outs/{optOutKey}")]
    Task<IApiResponse> RemoveProfileOptOut(Guid profileId, OptOutKey optOutKey);

    [Get("/profiles")]
    Task<ApiResponse<List<ProfileResponse>>> GetAccountProfiles();

    [Get("/profiles/{profileId}")]
    Task<ApiResponse<ProfileResponse>> GetProfile(Guid profileId);

    [Get("/profiles/{profileId}/filters")]
    Task<ApiResponse<List<SavedFilterResponse>>> GetSavedFilters(Guid profileId);

    [Get("/profiles/{profileId}/opt-outs")]
    Task<ApiResponse<ProfileOptOutsResponse>> GetProfileOptOuts(Guid profileId);

    [Post("/profiles")]
    Task<ApiResponse<ProfileResponse>> CreateFamilyProfile([Body] CreateFamilyProfileRequest request);

    [Post("/profiles/{profileId}/select")]
    Task<ApiResponse<ProfileResponse>> SelectProfile(Guid profileId, [Body] SelectProfileRequest request);

    /// <summary>
    /// Only a status comes back, with no typed content.
    /// </summary>
    [Post("/profiles/{profileId}/pin")]
    Task<IApiResponse> SetProfilePin(Guid profileId, [Body] SetProfilePinRequest request);

    /// <summary>
    /// Whether the PIN matched is read from the response status alone, since no content type is
    /// declared.
    /// </summary>
    [Post("/profiles/{profileId}/pin/verify")]
    Task<IApiResponse> VerifyProfilePin(Guid profileId, [Body] VerifyProfilePinRequest request);
}
