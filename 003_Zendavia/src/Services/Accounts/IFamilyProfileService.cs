/*
 * Manages family profiles: list, create, update, select and delete them by Guid, plus PIN handling
 * and profile image upload.
 */
using Zendavia.Models;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services.Accounts;

public interface IFamilyProfileService
{
    Task<List<FamilyRole>> GetAccountProfiles();

    /// <summary>
    /// The PIN and the parental control actions are optional and default to null.
    /// </summary>
    Task<FamilyRole> CreateProfile(string displayName, AgeGroupId ageGroupId, string pin = null, IEnumerable<ParentalControlAction> parentalControlActions = null);

    /// <summary>
    /// Every change argument is optional and defaults to null or false, so a caller can name only
    /// the arguments it sets.
    /// </summary>
    Task<FamilyRole> UpdateProfile(Guid profileId, string displayName = null, string biography = null, AgeGroupId? ageGroupId = null, Guid? profileImageId = null, bool removeProfileImage = false, IEnumerable<ParentalControlAction> parentalControlActions = null);

    Task<SelectProfileResult> SelectProfile(Guid profileId, string pin = null);

    Task<bool> DeleteProfile(Guid profileId);

    /// <summary>
    /// currentPin is optional here and in RemovePin, defaulting to null.
    /// </summary>
    Task<bool> SetPin(Guid profileId, string pin, string currentPin = null);

    Task<bool> RemovePin(Guid profileId, string currentPin = null);

    Task<bool> VerifyPin(Guid profileId, string pin);

    Task<bool> UploadProfileImage(Guid profileId, FileUpload fileUpload);
}
