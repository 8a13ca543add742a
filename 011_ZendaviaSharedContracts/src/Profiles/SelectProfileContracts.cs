/*
 * Defines request and response records for selecting a profile and for managing its PIN, skin and
 * editable fields. Records that carry a PIN replace PrintMembers, so their ToString shows only
 * whether a PIN is present, never its value.
 */
using System.Text;
using System.Text.Json.Serialization;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Profiles;

/// <summary>Select a profile request.</summary>
[RedactFromLogs]
public sealed record SelectProfileRequest(
    string? Pin = null
)
{
    /// <summary>
    /// The record's ToString calls this method. A null Pin still prints as null, so logs show
    /// whether a PIN was sent, while any value prints as a redacted marker. Returning true tells
    /// ToString that members were written.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"{nameof(Pin)} = {(Pin is null ? "null" : "[redacted]")}");
        return true;
    }
}

/// <summary>Select a profile response — returns the profile and an authenticated session token.</summary>
public sealed record SelectProfileResponse : ProfileResponseBase
{
    /// <summary>
    /// Builds the response from an existing profile plus the new session token, with the base
    /// copying the profile fields.
    /// </summary>
    public SelectProfileResponse(ProfileResponse profile, string sessionToken)
        : base(profile) => SessionToken = sessionToken;

    /// <summary>
    /// System.Text.Json uses this constructor when deserializing, matching each parameter to the
    /// property of the same name, so SessionToken comes back too.
    /// </summary>
    [JsonConstructor]
    public SelectProfileResponse(
        Guid Id,
        Domain.Enums.ProfileType Type,
        string DisplayName,
        string? Biography,
        Domain.Enums.EntityIds.AgeGroupId AgeGroupId,
        string? ProfileImageUrl,
        int FallbackColorIndex,
        bool HasPin,
        DateTimeOffset CreatedAt,
        IReadOnlyCollection<Domain.Enums.ParentalControlAction> ParentalControls,
        long? LegacyId,
        string SelectedSkinKey,
        string SessionToken)
        : base(Id, Type, DisplayName, Biography, AgeGroupId, ProfileImageUrl, FallbackColorIndex, HasPin, CreatedAt, ParentalControls, LegacyId, SelectedSkinKey)
        => this.SessionToken = SessionToken;

    public string SessionToken { get; init; }
}

/// <summary>Set or change a profile's PIN.</summary>
[RedactFromLogs]
public sealed record SetProfilePinRequest(
    string Pin,
    string? CurrentPin = null
)
{
    private bool PrintMembers(StringBuilder builder)
    {
        // Pin is non-nullable here, so it is always redacted without a null check.
        builder.Append("Pin = [redacted], ");
        builder.Append($"{nameof(CurrentPin)} = {(CurrentPin is null ? "null" : "[redacted]")}");
        return true;
    }
}

/// <summary>Update a profile's editable fields.</summary>
public sealed record UpdateProfileRequest(
    string? DisplayName = null,
    string? Biography = null,
    Zendavia.Shared.Domain.Enums.EntityIds.AgeGroupId? AgeGroupId = null,
    Guid? ProfileImageId = null,
    bool RemoveProfileImage = false,
    IEnumerable<Domain.Enums.ParentalControlAction>? ParentalControlActions = null
);

/// <summary>Store the selected skin key on a profile.</summary>
public sealed record SetProfileSkinRequest(
    string SkinKey
);

/// <summary>Verify a profile's PIN.</summary>
[RedactFromLogs]
public sealed record VerifyProfilePinRequest(
    string Pin
)
{
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Pin = [redacted]");
        return true;
    }
}
