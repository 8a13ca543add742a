/*
 * Manages the current user's relationships with other profiles through a local user store and the
 * relationships and users API clients. Refresh loads one page of up to 500 related users (friend
 * requests sent or received, accepted friends and sent blocks) and writes them to the store.
 * GetUsers queries the API directly when the query includes the None status, caching only the
 * users who have a relationship. Otherwise it answers from the store, refreshing it first in some
 * cases. UpdateUser sends a relationship action or re-reads one user, then writes the result to
 * the store. The profile page calls use paginated endpoints that write paging metadata into the
 * caller's PaginationFilter, and private helpers copy relationship DTOs into UserSummary, Profile
 * and ProfileFriend.
 */
using Zendavia.ApiClients;
using Zendavia.ApiClients.V2;
using Zendavia.Models;
using Zendavia.Models.Accounts.Profiles;
using Zendavia.Models.Users;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts.Profiles;
using Zendavia.Stores;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Refit;
using Zendavia.Shared.Contracts.Common;
using Zendavia.Shared.Contracts.Relationships;
using Zendavia.Shared.Contracts.Users;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Extensions;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Holds the relationship statuses and search text used to select users. Both default to empty
/// values rather than null.
/// </summary>
public class UserQuery
{
    public List<UserRelationshipRelativeStatus> Statuses { get; set; } = [];
    public string Search { get; set; } = string.Empty;
}

public class UserService : ZendaviaServiceBase, IUserService
{
    private readonly IMapper _mapper;
    private readonly IUserStore _userStore;
    private readonly IRelationshipsApiClient _relationshipsApiClient;
    private readonly IUsersApiClient _usersApiClient;
    private readonly IProfilesApiClient _profilesApiClient;

    public UserService(IUserStore userStore, ILogger<UserService> logger, IMapper mapper,
        IRelationshipsApiClient relationshipsApiClient, IUsersApiClient usersApiClient,
        IProfilesApiClient profilesApiClient) : base(logger)
    {
        _userStore = userStore;
        _mapper = mapper;
        _relationshipsApiClient = relationshipsApiClient;
        _usersApiClient = usersApiClient;
        _profilesApiClient = profilesApiClient;
    }

    /// <summary>
    /// Refreshes the store first, then fetches the related users in one request and merges them in.
    /// </summary>
    public async Task Refresh()
    {
        await _userStore.Refresh();

        const int pageSize = 500;
        // search: default passes null for the string, so no search text is sent.
        var users = await GetUsersFromApi(
        [
            UserRelationshipRelativeStatus.SentFriendRequest,
            UserRelationshipRelativeStatus.ReceivedFriendRequest,
            UserRelationshipRelativeStatus.AcceptedFriendRequest,
            UserRelationshipRelativeStatus.SentBlock
        ], search: default, pageNumber: 1, pageSize: pageSize);
        // Only page 1 is fetched, so a full page means later users were not loaded. For example,
        // 500 results log the warning, while 499 do not.
        if (users.Count >= pageSize)
        {
            _logger.LogWarning("Relationship refresh returned {Count} users (page cap), results may be truncated",
                users.Count);
        }

        await _userStore.CreateOrUpdate(users);
    }

    public async Task<UserSummary> GetUser(Guid targetProfileId)
    {
        var response = await _relationshipsApiClient.GetUser(targetProfileId);
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return MapToUserSummary(response.Content);
    }

    public async Task<(PaginationFilter, List<UserSummary>)> GetUsers(UserQuery userQuery,
        PaginationFilter paginationFilter, bool init)
    {
        // A null filter is replaced with a new one whose page size is 4, and the caller receives
        // that instance in the returned tuple.
        paginationFilter ??= new PaginationFilter
        {
            PageSize = 4,
        };

        // Including None means the query also targets users without a relationship, which the
        // store does not hold, so the API is queried instead. Empty search text is sent as null.
        if (userQuery.Statuses.Any(s => s == UserRelationshipRelativeStatus.None))
        {
            var apiUsers = await GetUsersFromApi(
                userQuery.Statuses,
                string.IsNullOrEmpty(userQuery.Search) ? null : userQuery.Search,
                paginationFilter.PageNumber,
                paginationFilter.PageSize,
                paginationFilter);

            // Only related users are cached. If a search returns four users, one a friend and
            // three with status None, the store gets one and the caller gets four.
            await _userStore.CreateOrUpdate(apiUsers.Where(user => user.RelationshipStatus != UserRelationshipRelativeStatus.None).ToList());
            return (paginationFilter, apiUsers);
        }

        // The store is refreshed before reading when received friend requests are requested or
        // when init is false. Otherwise the cached data answers the query directly.
        if (userQuery.Statuses.Any(s => s == UserRelationshipRelativeStatus.ReceivedFriendRequest) || init == false)
        {
            await Refresh();
        }

        return (paginationFilter, await _userStore.GetUsers(userQuery, paginationFilter));
    }

    /// <summary>
    /// Performs a single relationships query and maps each item to a UserSummary. The paging
    /// metadata is applied only when a filter is supplied, and Refresh passes none.
    /// </summary>
    private async Task<List<UserSummary>> GetUsersFromApi(
        List<UserRelationshipRelativeStatus> statuses,
        string? search,
        int pageNumber,
        int pageSize,
        PaginationFilter paginationFilter = null)
    {
        var response = await _relationshipsApiClient.GetUsers(
            statuses: statuses,
            search: search,
            pageNumber: pageNumber,
            pageSize: pageSize);

        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        if (paginationFilter != null)
        {
            paginationFilter.ApplyFrom(response.Content);
        }

        return response.Content.Items.Select(MapToUserSummary).ToList();
    }

    public async Task<UserSummary> UpdateUser(Guid targetProfileId, RelationshipActionRequest? request)
    {
        // A non-null request posts that relationship action. A null request re-reads the user's
        // current state.
        var userSummary = request is not null
            ? await PostAction(targetProfileId, request)
            : await GetUser(targetProfileId);


        // The store is updated only when a summary came back, so a failed call leaves the cached
        // entry as it was.
        if (userSummary != null)
        {
            await _userStore.CreateOrUpdate(userSummary);
        }

        return userSummary;
    }

    private async Task<UserSummary> PostAction(Guid targetProfileId, RelationshipActionRequest request)
    {
        var response = await _relationshipsApiClient.PostAction(targetProfileId, request);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return MapToUserSummary(response.Content);
    }

    /// <summary>
    /// Reads one profile through the relationships API, and returns null on a failed status or null
    /// content.
    /// </summary>
    public async Task<Profile> GetProfileById(Guid profileId)
    {
        var response = await _relationshipsApiClient.GetProfile(profileId);

        if (!response.IsSuccessStatusCode || response.Content == null)
        {
            return null;
        }

        return MapToProfile(response.Content);
    }

    /// <summary>
    /// Maps the pagination filter into a query and, on success, writes the returned paging metadata
    /// back into it.
    /// </summary>
    public async Task<List<ProfileGame>> GetGames(Guid targetProfileId, PaginationFilter paginationFilter)
    {
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);

        var response = await _usersApiClient.GetProfileGamesByProfileId(targetProfileId, paginationQuery);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<ProfileGame>();
        }

        paginationFilter.ApplyFrom(response.Content);

        return _mapper.Map<List<ProfileGame>>(response.Content.Items);
    }

    public async Task<List<ProfileGameAchievement>> GetGameAchievements(Guid targetProfileId,
        PaginationFilter paginationFilter)
    {
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);

        var response =
            await _usersApiClient.GetProfileGameAchievementsByProfileId(targetProfileId, paginationQuery);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<ProfileGameAchievement>();
        }

        paginationFilter.ApplyFrom(response.Content);

        return _mapper.Map<List<ProfileGameAchievement>>(response.Content.Items);
    }

    /// <summary>
    /// Passes the page number and page size directly instead of a mapped query, and maps each item
    /// with MapToProfileFriend.
    /// </summary>
    public async Task<List<ProfileFriend>> GetFriends(Guid targetProfileId, PaginationFilter paginationFilter)
    {
        var response = await _relationshipsApiClient.GetFriends(
            targetProfileId,
            pageNumber: paginationFilter.PageNumber,
            pageSize: paginationFilter.PageSize);

        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        paginationFilter.ApplyFrom(response.Content);

        return response.Content.Items
            .Select(f => MapToProfileFriend(f))
            .ToList();
    }

    /// <summary>
    /// Sends a request containing only this profile's id and picks that profile's count from the
    /// result. It returns null if the call fails or the response has no entry for the id.
    /// </summary>
    public async Task<int?> GetGamesCount(Guid targetProfileId)
    {
        var requestBody = new ProfileGamesCountsRequestDto
        {
            ProfileIds = [targetProfileId]
        };

        var response = await _usersApiClient.GetGamesCountsByProfileIds(requestBody);
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return response.Content.FirstOrDefault(x => x.ProfileId == targetProfileId)?.GamesCount;
    }

    /// <summary>
    /// Copies ProfileId into Id and ProfileImageUrl into Icon. Unlike the two mappers below, it has
    /// no null check and expects a non-null response.
    /// </summary>
    private static UserSummary MapToUserSummary(RelationshipUserResponse response) => new()
    {
        Id = response.ProfileId,
        DisplayName = response.DisplayName,
        Icon = response.ProfileImageUrl,
        FallbackColorIndex = response.FallbackColorIndex,
        RelationshipStatus = response.RelationshipStatus
    };

    /// <summary>
    /// Returns null for null input. Otherwise it copies the profile fields, including the
    /// visibility flags and the age group.
    /// </summary>
    private static Profile MapToProfile(RelationshipUserProfile profileResponse)
    {
        if (profileResponse == null)
        {
            return null;
        }

        return new Profile
        {
            Id = profileResponse.ProfileId,
            DisplayName = profileResponse.DisplayName,
            Biography = profileResponse.Biography,
            Icon = profileResponse.ProfileImageUrl,
            FallbackColorIndex = profileResponse.FallbackColorIndex,
            LibraryVisible = profileResponse.LibraryVisible,
            FriendsListVisible = profileResponse.FriendsListVisible,
            AgeGroupId = profileResponse.AgeGroupId,
            RelationshipStatus = profileResponse.RelationshipStatus
        };
    }

    /// <summary>
    /// Returns null for null input, so a null item in a friends page becomes a null entry in the
    /// list. ProfileId becomes FriendId.
    /// </summary>
    private static ProfileFriend MapToProfileFriend(RelationshipUserResponse profileResponse)
    {
        if (profileResponse == null)
        {
            return null;
        }

        return new ProfileFriend
        {
            FriendId = profileResponse.ProfileId,
            DisplayName = profileResponse.DisplayName,
            Icon = profileResponse.ProfileImageUrl,
            FallbackColorIndex = profileResponse.FallbackColorIndex,
            RelationshipStatus = profileResponse.RelationshipStatus
        };
    }
}
