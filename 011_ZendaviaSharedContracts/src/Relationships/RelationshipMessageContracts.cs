using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Relationships;

/// <summary>
/// Compact shared-game metadata hydrated with a private relationship message.
/// </summary>
/// <param name="LegacyProductId">The public-safe legacy product identifier, when known.</param>
/// <param name="StoreUrl">The shared canonical store-page URL.</param>
/// <param name="Title">The hydrated public-safe game title, if known.</param>
/// <param name="ImageUrl">The hydrated public-safe game image URL, if known.</param>
public sealed record SharedMessageGame(
    long? LegacyProductId,
    string StoreUrl,
    string? Title,
    string? ImageUrl);

/// <summary>
/// Reports one immutable direct relationship message.
/// </summary>
public sealed record DirectMessageResponse(
    Guid Id,
    Guid SenderProfileId,
    Guid RecipientProfileId,
    Guid ClientMessageId,
    string? Text,
    DateTimeOffset SentAt,
    SharedMessageGame? Game);

/// <summary>
/// Reports one backwards-compatible optimistic history page.
/// </summary>
public sealed record DirectMessagePage(
    IReadOnlyList<DirectMessageResponse> Items,
    Guid? NextBeforeId);

/// <summary>
/// Requests idempotent optimistic send of one direct relationship message.
/// </summary>
/// <param name="ClientMessageId">The client-generated idempotency key in the sender-recipient dialogue.</param>
/// <param name="Text">The optional plain-text message body.</param>
/// <param name="LegacyProductId">The optional legacy shared-game product identifier.</param>
/// <param name="MobileGameId">The optional canonical shared-game mobile-game identifier.</param>
/// <param name="GameTitle">Optional snapshot fallback title; never an alternate reference.</param>
[RedactFromLogs]
public sealed record SendDirectMessageRequest(
    [property: LogSafe] Guid ClientMessageId,
    string? Text = null,
    long? LegacyProductId = null,
    Guid? MobileGameId = null,
    string? GameTitle = null)
{
    /// <summary>
    /// Replaces the compiler-generated member list that ToString uses for this record, so logging
    /// the request shows no message text or game reference. Returning true tells the record's
    /// ToString that members were written and braces should enclose them.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        // Only the idempotency key is printed as its real value, matching the LogSafe marking on
        // that parameter.
        builder.Append($"{nameof(ClientMessageId)} = {ClientMessageId}, ");
        // Each optional field still shows whether it is null or present, so a log tells which kind
        // of message was sent without revealing its content.
        builder.Append($"{nameof(Text)} = {(Text is null ? "null" : "[redacted]")}, ");
        builder.Append($"{nameof(LegacyProductId)} = {(!LegacyProductId.HasValue ? "null" : "[redacted]")}, ");
        builder.Append($"{nameof(MobileGameId)} = {(!MobileGameId.HasValue ? "null" : "[redacted]")}, ");
        // The last member carries no trailing separator, because ToString closes the braces
        // directly after it.
        builder.Append($"{nameof(GameTitle)} = {(GameTitle is null ? "null" : "[redacted]")}");
        return true;
    }
}
