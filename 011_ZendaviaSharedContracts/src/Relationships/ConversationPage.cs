/*
 * Holds a read-only list of conversation entries together with a nullable NextBeforeId Guid.
 */
namespace Zendavia.Shared.Contracts.Relationships;

public sealed record ConversationPage(
    IReadOnlyList<ConversationResponse> Items,
    Guid? NextBeforeId);
