/*
 * Wraps the AI conversation API client. Each public method sends one request and returns null, or
 * an empty list, when the response is unsuccessful or has no body. Otherwise it maps the returned
 * DTO to a client model through Mapster's IMapper. The create and add methods first read the
 * active skin's Id from the appearance service and send it with the request. The paginated query
 * also writes the returned page back into the caller's filter.
 */
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Appearance;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts;

public class AIConversationService : ZendaviaServiceBase, IAIConversationService
{
    private readonly IMapper _mapper;
    private readonly IAiConversationApiClient _aiConversationApiClient;
    /// <summary>
    /// Read only for ActiveSkin.Id at the start of each create or add call, so the request carries
    /// the skin that is active when the call is made.
    /// </summary>
    private readonly IAppearanceService _appearanceService;

    public AIConversationService(
        ILogger<AIConversationService> logger,
        IMapper mapper,
        IAiConversationApiClient aiConversationApiClient,
        IAppearanceService appearanceService) : base(logger)
    {
        _mapper = mapper;
        _aiConversationApiClient = aiConversationApiClient;
        _appearanceService = appearanceService;
    }

    public async Task<AIConversation?> GetPastConversation(long conversationId)
    {
        var response =
            await _aiConversationApiClient.GetPastConversation(conversationId);

        // A failed status and a successful response with no body are handled the same way, so the
        // caller gets null and cannot tell the two apart.
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AIConversation>(response.Content);
    }

    public async Task<List<AIConversation>> GetPaginatedPastConversations(
        PaginationFilter paginationFilter)
    {
        // The UI-side filter is converted to the shared PaginationQuery DTO, and the page that
        // comes back later flows into the same filter object.
        var query = _mapper.Map<Shared.Dtos.v1.PaginationQuery>(paginationFilter);

        var response =
            await _aiConversationApiClient.GetPaginatedPastConversations(query);

        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        var pagedResults = response.Content;

        // Runs only on success, so after a failed request this method leaves the caller's filter
        // as it was.
        paginationFilter.ApplyFrom(pagedResults);

        return _mapper.Map<List<AIConversation>>(pagedResults.Items);
    }

    public async Task<AIConversation?> CreateSuggestedConversation(
        long premadeKaiQueryId)
    {
        var skinId = _appearanceService.ActiveSkin.Id;

        var response =
            await _aiConversationApiClient.CreateSuggestedConversation(
                premadeKaiQueryId, skinId);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AIConversation>(response.Content);
    }

    /// <summary>
    /// Defaults to GameDiscovery mode, and productId is passed to the client unchanged, including
    /// null.
    /// </summary>
    public async Task<AIConversation?> CreateConversation(string prompt,
        AIConversationMode mode = AIConversationMode.GameDiscovery,
        long? productId = null)
    {
        var skinId = _appearanceService.ActiveSkin.Id;

        // The opening prompt travels in the same CreateAiConversationPointDto that
        // AddConversationPoint uses for follow-up prompts.
        var args = new CreateAiConversationPointDto
        {
            Prompt = prompt,
        };

        var response =
            await _aiConversationApiClient.CreateConversation(args, skinId, mode,
                productId);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AIConversation>(response.Content);
    }

    public async Task<AIConversationPoint?> AddConversationPoint(
        long? conversationId, string prompt)
    {
        var skinId = _appearanceService.ActiveSkin.Id;

        var args = new CreateAiConversationPointDto
        {
            Prompt = prompt,
        };

        // conversationId is nullable and is forwarded unchanged, with no check in this method
        // before the API call.
        var response =
            await _aiConversationApiClient.AddConversationPoint(conversationId,
                args, skinId);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AIConversationPoint>(response.Content);
    }

    public async Task<AIConversationPoint?> GetConversationPoint(long id)
    {
        var response = await _aiConversationApiClient.GetConversationPoint(id);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AIConversationPoint>(response.Content);
    }
}
