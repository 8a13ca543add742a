using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Refit;

namespace Zendavia.ApiClients;

/// <summary>
/// Contract for AI chat sessions and their individual points.
/// </summary>
public interface IAiConversationApiClient
{
    [Get("/ai-conversations/{conversationId}")]
    Task<ApiResponse<AIConversationDto?>> GetPastConversation(long conversationId);
    
    [Get("/ai-conversations")]
    Task<ApiResponse<PaginationDto<AIConversationDto>?>> GetPaginatedPastConversations([Query] PaginationQuery paginationQuery);

    /// <summary>
    /// solrelioSkinId is not in the route template, so Refit sends it as a query value.
    /// </summary>
    [Post("/ai-conversations/kai/{premadeKaiQueryId}")]
    Task<ApiResponse<AIConversationDto>> CreateSuggestedConversation(
        long premadeKaiQueryId,
        long solrelioSkinId);
    
    /// <summary>
    /// solrelioSkinId, mode and subjectProductId go as query values; a null subjectProductId is
    /// omitted and mode defaults to GameDiscovery.
    /// </summary>
    [Post("/ai-conversations")]
    Task<ApiResponse<AIConversationDto>> CreateConversation(
        [Body]CreateAiConversationPointDto dto,
        long solrelioSkinId,
        AIConversationMode mode = AIConversationMode.GameDiscovery,
        long? subjectProductId = null);
    
    /// <summary>
    /// conversationId is nullable yet fills a path segment; solrelioSkinId goes as a query value.
    /// </summary>
    [Post("/ai-conversations/{conversationId}")]
    Task<ApiResponse<AIConversationPointDto?>> AddConversationPoint(
        long? conversationId,
        [Body]CreateAiConversationPointDto dto,
        long solrelioSkinId);
    
    [Get("/ai-conversations/points/{id}")]
    Task<ApiResponse<AIConversationPointDto?>> GetConversationPoint(long id);
}
