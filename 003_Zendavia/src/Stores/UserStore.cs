/*
 * Caches user summaries locally as Friend records through a generic repository and reads them back
 * page by page. Writes map each summary to a Friend by hand and upsert it. Reads filter by
 * relationship status and display-name search, copy the paging totals back to the caller's filter,
 * and map the results back to summaries. Refresh only empties the cached Friend records.
 */
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Services.Accounts;
using LormeDor.Core.Repositories;
using LormeDor.Domain.Models;
using MapsterMapper;

namespace Zendavia.Stores;

public class UserStore : IUserStore
{
    private readonly IRepository _repository;
    private readonly IMapper _mapper;

    public UserStore(IRepository repository, IMapper mapper)
    {
        _repository = repository;
        _mapper = mapper;
    }

    public async Task Refresh()
    {
        // Removes every cached Friend; nothing is refetched here, so reads return empty until
        // CreateOrUpdate runs again.
        await _repository.ClearAllAsync<Friend>();
    }

    public async Task CreateOrUpdate(List<UserSummary> users)
    {
        // The whole list is mapped first and then written in one repository call.
        var friends = users.Select(MapToFriend).ToList();
        await _repository.CreateOrUpdateCacheAsync<Friend>(friends);
    }

    public async Task CreateOrUpdate(UserSummary user)
    {
        await _repository.CreateOrUpdateCacheAsync(MapToFriend(user));
    }

    public async Task<List<UserSummary>> GetUsers(UserQuery userQuery, PaginationFilter paginationFilter)
    {
        // The mapper produces a separate query object; the totals it holds after the repository
        // call are copied back onto the caller's filter.
        var paginationQuery = _mapper.Map<Zendavia.Shared.Dtos.v1.PaginationQuery>(paginationFilter);
        // A friend matches when its status is in userQuery.Statuses and, when Search is non-empty,
        // its display name contains the search text; an empty Statuses list matches nothing.
        var friends = await _repository.GetManyAsync<Friend>(paginationQuery,
            friend => userQuery.Statuses.Contains(friend.RelationshipStatus) && 
                      (string.IsNullOrEmpty(userQuery.Search) || friend.DisplayName.Contains(userQuery.Search)));

        paginationFilter.TotalCount = paginationQuery.TotalCount;
        paginationFilter.TotalPages = paginationQuery.TotalPages;
        return friends.Select(MapToUserSummary).ToList();
    }

    // Hand-written per type pair on purpose: a new UserSummary member needs an
    // explicit decision here.
    private static Friend MapToFriend(UserSummary vm) => new()
    {
        Id = vm.Id,
        DisplayName = vm.DisplayName,
        Icon = vm.Icon,
        FallbackColorIndex = vm.FallbackColorIndex,
        RelationshipStatus = vm.RelationshipStatus
    };

    /// <summary>
    /// The reverse of MapToFriend over the same five members, so a summary written and read back
    /// keeps each of them.
    /// </summary>
    private static UserSummary MapToUserSummary(Friend friend) => new()
    {
        Id = friend.Id,
        DisplayName = friend.DisplayName,
        Icon = friend.Icon,
        FallbackColorIndex = friend.FallbackColorIndex,
        RelationshipStatus = friend.RelationshipStatus
    };
}
