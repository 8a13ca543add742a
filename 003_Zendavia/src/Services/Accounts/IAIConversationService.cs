using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Shared.Enums;
using LormeDor.Domain.Models;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Kai conversation history and prompts.
/// </summary>
public interface IAIConversationService
{
    Task<AIConversation> GetPastConversation(long conversationId);

    /// <summary>
    /// Returns one page of past conversations.
    /// </summary>
    Task<List<AIConversation>> GetPaginatedPastConversations(PaginationFilter paginationFilter);

    /// <summary>
    /// Starts a conversation from a prepared query id.
    /// </summary>
    Task<AIConversation> CreateSuggestedConversation(long premadeKaiQueryId);

    /// <summary>
    /// Mode defaults to GameDiscovery; productId is optional and ties the conversation to a
    /// product.
    /// </summary>
    Task<AIConversation> CreateConversation(string prompt, AIConversationMode mode = AIConversationMode.GameDiscovery, long? productId = null);

    /// <summary>
    /// conversationId is nullable, so a point can be added without an existing conversation.
    /// </summary>
    Task<AIConversationPoint> AddConversationPoint(long? conversationId, string prompt);

    /// <summary>
    /// Fetches a single point by id.
    /// </summary>
    Task<AIConversationPoint> GetConversationPoint(long id);
}
