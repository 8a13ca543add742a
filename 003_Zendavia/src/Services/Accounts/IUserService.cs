/*
 * Reads and updates user data keyed by profile Guid: summaries, paged user lists, profiles, games,
 * achievements, friends and a game count. UpdateUser applies relationship changes.
 */
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Profiles;
using Zendavia.Models.Users;
using Zendavia.Shared.Contracts.Relationships;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IUserService
{
    Task Refresh();

    Task<UserSummary> GetUser(Guid targetProfileId);

    /// <summary>
    /// Returns a tuple of the pagination filter and the page of users, so the caller gets a filter
    /// back along with the results.
    /// </summary>
    Task<(PaginationFilter, List<UserSummary>)> GetUsers(UserQuery userQuery, PaginationFilter paginationFilter, bool init);

    Task<UserSummary> UpdateUser(Guid targetProfileId, RelationshipActionRequest request);

    Task<Profile> GetProfileById(Guid profileId);

    Task<List<ProfileGame>> GetGames(Guid targetProfileId, PaginationFilter paginationFilter);

    Task<List<ProfileGameAchievement>> GetGameAchievements(Guid targetProfileId, PaginationFilter paginationFilter);
    Task<List<ProfileFriend>> GetFriends(Guid targetProfileId, PaginationFilter paginationFilter);
    /// <summary>
    /// The count is nullable, so callers must handle a missing value.
    /// </summary>
    Task<int?> GetGamesCount(Guid targetProfileId);
}
