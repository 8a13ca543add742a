using Zendavia.Shared.BuildingBlocks.Logging;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Shared.Contracts.Profiles;

/// <summary>
/// Request to create a family profile.
/// ParentalControlActions lists which controls apply to this profile (e.g. content rating limit).
/// </summary>
[RedactFromLogs]
public sealed record CreateFamilyProfileRequest(
    [property: LogSafe]
    string DisplayName,
    [property: LogSafe]
    AgeGroupId AgeGroupId,
    string? Pin = null,
    [property: LogSafe]
    IEnumerable<ParentalControlAction>? ParentalControlActions = null)
{
    /// <summary>
    /// Replaces the compiler-generated record printer so ToString never shows the PIN itself, only
    /// whether one was given.
    /// </summary>
    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append($"{nameof(DisplayName)} = {DisplayName}, ");
        builder.Append($"{nameof(AgeGroupId)} = {AgeGroupId}, ");
        // Prints "null" when no PIN was sent and "[redacted]" otherwise, so logs reveal presence
        // but not the value.
        builder.Append($"{nameof(Pin)} = {(Pin == null ? "null" : "[redacted]")}, ");
        // Last member gets no trailing separator; a new property needs its own line here, or it
        // stays out of ToString.
        builder.Append($"{nameof(ParentalControlActions)} = {ParentalControlActions}");
        return true;
    }
}
