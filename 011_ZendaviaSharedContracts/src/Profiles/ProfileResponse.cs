using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Profiles;

/// <summary>Response object exposing profile data to clients, without the PIN or password.</summary>
public sealed record ProfileResponse(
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
    string? SelectedSkinKey = null) : ProfileResponseBase(Id, Type, DisplayName, Biography, AgeGroupId, ProfileImageUrl, FallbackColorIndex, HasPin, CreatedAt, ParentalControls, LegacyId, SelectedSkinKey);
