/*
 * Abstract positional record holding the shared profile fields; ProfileResponse forwards each of
 * its parameters here unchanged, and LegacyId and SelectedSkinKey default to null.
 */
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Profiles;

public abstract record ProfileResponseBase(
    Guid Id,
    ProfileType Type,
    string? DisplayName,
    string? Biography,
    AgeGroupId AgeGroupId,
    string? ProfileImageUrl,
    int FallbackColorIndex,
    bool HasPin,
    DateTimeOffset CreatedAt,
    IReadOnlyCollection<ParentalControlAction> ParentalControls,
    long? LegacyId = null,
    string? SelectedSkinKey = null);
