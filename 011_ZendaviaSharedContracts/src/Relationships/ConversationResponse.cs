/*
 * Pairs a peer profile's id and display name with a nested DirectMessageResponse for the
 * conversation's last message.
 */
namespace Zendavia.Shared.Contracts.Relationships;

public sealed record ConversationResponse(
    Guid PeerProfileId,
    string DisplayName,
    DirectMessageResponse LastMessage);
