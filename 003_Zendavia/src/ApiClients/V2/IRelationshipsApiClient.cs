/*
 * Pages related users by status and search, and for a single user, keyed by target profile Guid,
 * reads the user or their profile, posts relationship actions and pages their friends.
 */
using Zendavia.Shared.Contracts.Common;
using Zendavia.Shared.Contracts.Relationships;
using Zendavia.Shared.Contracts.Users;
using Zendavia.Shared.Domain.Enums;
using Refit;

namespace Zendavia.ApiClients.V2;

public interface IRelationshipsApiClient
{
    /// <summary>
    /// pageNumber and pageSize default to 1 and 20 and are always sent; a null search is left out,
    /// and each status repeats the statuses key.
    /// </summary>
    [Get("/relationships/users")]
    Task<ApiResponse<PaginatedResponse<RelationshipUserResponse>>> GetUsers(
        [Query(CollectionFormat.Multi)] List<UserRelationshipRelativeStatus> statuses,
        [AliasAs("Search")] [Query] string? search,
        [Query] int pageNumber = 1,
        [Query] int pageSize = 20);

    [Get("/relationships/users/{targetProfileId}")]
    Task<ApiResponse<RelationshipUserResponse>> GetUser(Guid targetProfileId);

    [Post("/relationships/users/{targetProfileId}/actions")]
    Task<ApiResponse<RelationshipUserResponse>> PostAction(Guid targetProfileId, [Body] RelationshipActionRequest request);

    [Get("/relationships/users/{targetProfileId}/profile")]
    Task<IApiResponse<RelationshipUserProfile>> GetProfile(Guid targetProfileId);

    /// <summary>
    /// Friends paging uses the same defaults.
    /// </summary>
    [Get("/relationships/users/{targetProfileId}/friends")]
    Task<ApiResponse<PaginatedResponse<RelationshipUserResponse>>> GetFriends(
        Guid targetProfileId,
        [AliasAs("Search")] [Query] string? search = null,
        [Query] int pageNumber = 1,
        [Query] int pageSize = 20);
}
