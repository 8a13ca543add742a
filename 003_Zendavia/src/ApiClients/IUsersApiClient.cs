/*
 * Reads user summaries singly or by relationship status and search, posts relationship actions,
 * and pages a profile's games, achievements and friends. Users and friends are keyed by account
 * role id, while profile games and achievements use a profile Guid.
 */
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Users;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Profiles;
using Zendavia.Shared.Enums;
using Refit;

namespace Zendavia.ApiClients;

public interface IUsersApiClient
{
    [Get("/users/{targetAccountRoleId}")]
    Task<ApiResponse<UserSummary>> GetUser(long targetAccountRoleId);

    /// <summary>
    /// Multi format repeats the key for each status, for example statuses=A&amp;statuses=B for two
    /// entries, and searchTerm is sent under the key Search.
    /// </summary>
    [Get("/users")]
    Task<ApiResponse<PaginationDto<UserSummary>>> GetUsers([Query(CollectionFormat.Multi)] List<UserRelationshipStatus> statuses,
        [AliasAs("Search")] [Query] string searchTerm,
        [Query] PaginationQuery paginationQuery);
    
    [Post("/users/{targetAccountRoleId}/actions")]
    Task<ApiResponse<UserSummaryDto>> PostUserAction(long targetAccountRoleId, [Body] UserRelationshipActionDto dto);
    
    [Get("/profiles/by-profile-id/{targetProfileId}/games")]
    Task<ApiResponse<PaginationDto<ProfileGameDto>>> GetProfileGamesByProfileId(
        Guid targetProfileId,
        [Query] PaginationQuery pagination);

    [Get("/profiles/by-profile-id/{targetProfileId}/game-achievements")]
    Task<ApiResponse<PaginationDto<ProfileGameAchievementDto>>> GetProfileGameAchievementsByProfileId(
        Guid targetProfileId,
        [Query] PaginationQuery pagination);

    /// <summary>
    /// A POST carries the request DTO as a body rather than as query values.
    /// </summary>
    [Post("/profiles/by-profile-id/games-counts")]
    Task<ApiResponse<List<ProfileGamesCountDto>>> GetGamesCountsByProfileIds([Body] ProfileGamesCountsRequestDto request);
    
    [Get("/users/{targetAccountRoleId}/profile/friends")]
    Task<ApiResponse<PaginationDto<ProfileFriendDto>>> GetProfileFriends(
        long targetAccountRoleId,
        [Query] PaginationQuery pagination);
}
