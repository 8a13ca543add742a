#pragma warning disable
#nullable enable
namespace Refit.Implementation
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.Specialized;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.IO;
    using global::System.Net.Http;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::Refit;
    
    internal static partial class GeneratedLormeDor
    {
        sealed partial class ZendaviaApiClientsIUsersApiClient : global::Zendavia.ApiClients.IUsersApiClient
        {
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Models.Users.UserSummary>>> GetUsers(global::System.Collections.Generic.List<global::Zendavia.Shared.Enums.UserRelationshipStatus>? statuses,string? searchTerm,global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                var ______arguments = new object?[] { statuses, searchTerm, paginationQuery };
                var ______settings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                var ______queryBuilder = new global::Refit.GeneratedQueryStringBuilder("/users", false);
                if (statuses != null)
                {
                    ______queryBuilder.BeginCollection("statuses", global::Refit.CollectionFormat.Multi, false);
                    foreach(var ________item in statuses)
                    {
                        ______queryBuilder.AddCollectionValue(______usesDefaultUrlParameterFormatting ? ______FormatEnumValue(________item) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________item, ______statusesAttributeProvider, typeof(global::System.Collections.Generic.List<Zendavia.Shared.Enums.UserRelationshipStatus>)));
                    }
                    ______queryBuilder.EndCollection();
                }
                if (searchTerm != null)
                {
                    ______queryBuilder.AddPreEscapedKey(
                        "Search",
                        ______usesDefaultUrlParameterFormatting ? searchTerm : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, searchTerm, ______searchTermAttributeProvider, typeof(string)),
                        false);
                }
                if (paginationQuery != null)
                {
                    var ________value = paginationQuery.PageNumber;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value0 = paginationQuery.PageSize;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value0, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value1 = paginationQuery.LastSeenValue;
                    if (________value1 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue", null, null), ______usesDefaultUrlParameterFormatting ? ________value1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value1, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value2 = paginationQuery.LastSeenDate;
                    if (________value2.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value2.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value2, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value3 = paginationQuery.LastSeenId;
                    if (________value3.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value3, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value4 = paginationQuery.OrderByColumn;
                    if (________value4 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn", null, null), ______usesDefaultUrlParameterFormatting ? ________value4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value4, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value5 = paginationQuery.Ascending;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending", null, null), ______usesDefaultUrlParameterFormatting ? ________value5.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value5, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value6 = paginationQuery.TotalPages;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value6, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value6, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value7 = paginationQuery.TotalCount;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value7, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                var ______request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetUsers");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, @"/users");
                if (______settings.CaptureMethodArguments)
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, ______arguments);
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Models.Users.UserSummary>>,global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Models.Users.UserSummary>>(Client, ______request, ______settings, true, true, false, CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameDto>>> GetProfileGamesByProfileId(global::System.Guid targetProfileId,global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var ______arguments = new object?[] { targetProfileId, pagination };
                var ______settings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                var ______parts_0 = default(global::System.ValueTuple<global::System.ValueTuple<int, int>, string>);
                string? ______request_0;
                if (!______usesDefaultUrlParameterFormatting)
                {
                    ______parts_0 = new global::System.ValueTuple<global::System.ValueTuple<int, int>, string>((24, 41), GeneratedRequestRunner.FormatUrlParameter(______settings, targetProfileId, GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    ______request_0 = global::Refit.GeneratedRequestRunner.BuildRequestPath("/profiles/by-profile-id/{targetProfileId}/games", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in ______parts_0));
                }
                else
                {
                    ______request_0 = GeneratedRequestRunner.BuildRequestPath("/profiles/by-profile-id/{targetProfileId}/games", ______settings.AllowUnmatchedRouteParameters, (24, 41), targetProfileId, null);
                }
                var ______queryBuilder = new global::Refit.GeneratedQueryStringBuilder(______request_0, false);
                if (pagination != null)
                {
                    var ________value = pagination.PageNumber;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value0 = pagination.PageSize;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value0, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value1 = pagination.LastSeenValue;
                    if (________value1 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue", null, null), ______usesDefaultUrlParameterFormatting ? ________value1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value1, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value2 = pagination.LastSeenDate;
                    if (________value2.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value2.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value2, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value3 = pagination.LastSeenId;
                    if (________value3.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value3, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value4 = pagination.OrderByColumn;
                    if (________value4 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn", null, null), ______usesDefaultUrlParameterFormatting ? ________value4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value4, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value5 = pagination.Ascending;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending", null, null), ______usesDefaultUrlParameterFormatting ? ________value5.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value5, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value6 = pagination.TotalPages;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value6, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value6, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value7 = pagination.TotalCount;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value7, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                var ______request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProfileGamesByProfileId");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, @"/profiles/by-profile-id/{targetProfileId}/games");
                if (______settings.CaptureMethodArguments)
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, ______arguments);
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameDto>>,global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameDto>>(Client, ______request, ______settings, true, true, false, CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameAchievementDto>>> GetProfileGameAchievementsByProfileId(global::System.Guid targetProfileId,global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var ______arguments = new object?[] { targetProfileId, pagination };
                var ______settings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                var ______parts_0 = default(global::System.ValueTuple<global::System.ValueTuple<int, int>, string>);
                string? ______request_0;
                if (!______usesDefaultUrlParameterFormatting)
                {
                    ______parts_0 = new global::System.ValueTuple<global::System.ValueTuple<int, int>, string>((24, 41), GeneratedRequestRunner.FormatUrlParameter(______settings, targetProfileId, GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    ______request_0 = global::Refit.GeneratedRequestRunner.BuildRequestPath("/profiles/by-profile-id/{targetProfileId}/game-achievements", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in ______parts_0));
                }
                else
                {
                    ______request_0 = GeneratedRequestRunner.BuildRequestPath("/profiles/by-profile-id/{targetProfileId}/game-achievements", ______settings.AllowUnmatchedRouteParameters, (24, 41), targetProfileId, null);
                }
                var ______queryBuilder = new global::Refit.GeneratedQueryStringBuilder(______request_0, false);
                if (pagination != null)
                {
                    var ________value = pagination.PageNumber;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value0 = pagination.PageSize;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value0, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value1 = pagination.LastSeenValue;
                    if (________value1 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue", null, null), ______usesDefaultUrlParameterFormatting ? ________value1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value1, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value2 = pagination.LastSeenDate;
                    if (________value2.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value2.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value2, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value3 = pagination.LastSeenId;
                    if (________value3.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value3, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value4 = pagination.OrderByColumn;
                    if (________value4 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn", null, null), ______usesDefaultUrlParameterFormatting ? ________value4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value4, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value5 = pagination.Ascending;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending", null, null), ______usesDefaultUrlParameterFormatting ? ________value5.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value5, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value6 = pagination.TotalPages;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value6, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value6, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value7 = pagination.TotalCount;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value7, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                var ______request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProfileGameAchievementsByProfileId");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, @"/profiles/by-profile-id/{targetProfileId}/game-achievements");
                if (______settings.CaptureMethodArguments)
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, ______arguments);
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameAchievementDto>>,global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGameAchievementDto>>(Client, ______request, ______settings, true, true, false, CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileFriendDto>>> GetProfileFriends(long targetAccountRoleId,global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var ______arguments = new object?[] { targetAccountRoleId, pagination };
                var ______settings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                var ______parts_0 = default(global::System.ValueTuple<global::System.ValueTuple<int, int>, string>);
                string? ______request_0;
                if (!______usesDefaultUrlParameterFormatting)
                {
                    ______parts_0 = new global::System.ValueTuple<global::System.ValueTuple<int, int>, string>((7, 28), GeneratedRequestRunner.FormatUrlParameter(______settings, targetAccountRoleId, GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    ______request_0 = global::Refit.GeneratedRequestRunner.BuildRequestPath("/users/{targetAccountRoleId}/profile/friends", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in ______parts_0));
                }
                else
                {
                    ______request_0 = GeneratedRequestRunner.BuildRequestPath("/users/{targetAccountRoleId}/profile/friends", ______settings.AllowUnmatchedRouteParameters, (7, 28), targetAccountRoleId);
                }
                var ______queryBuilder = new global::Refit.GeneratedQueryStringBuilder(______request_0, false);
                if (pagination != null)
                {
                    var ________value = pagination.PageNumber;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value0 = pagination.PageSize;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value0, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value1 = pagination.LastSeenValue;
                    if (________value1 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue", null, null), ______usesDefaultUrlParameterFormatting ? ________value1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value1, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value2 = pagination.LastSeenDate;
                    if (________value2.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value2.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value2, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value3 = pagination.LastSeenId;
                    if (________value3.HasValue)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value3, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value4 = pagination.OrderByColumn;
                    if (________value4 != null)
                    {
                        ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn", null, null), ______usesDefaultUrlParameterFormatting ? ________value4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value4, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ________value5 = pagination.Ascending;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending", null, null), ______usesDefaultUrlParameterFormatting ? ________value5.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value5, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value6 = pagination.TotalPages;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value6, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value6, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ________value7 = pagination.TotalCount;
                    ______queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount", null, null), ______usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(________value7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______settings, ________value7, ______paginationAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                var ______request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProfileFriends");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, @"/users/{targetAccountRoleId}/profile/friends");
                if (______settings.CaptureMethodArguments)
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, ______arguments);
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileFriendDto>>,global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileFriendDto>>(Client, ______request, ______settings, true, true, false, CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.UserSummaryDto>> PostUserAction(long targetAccountRoleId,global::Zendavia.Shared.Dtos.v1.UserRelationshipActionDto dto)
            {
                var ______arguments = new object?[] { targetAccountRoleId, dto };
                var ______settings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                var ______parts_0 = default(global::System.ValueTuple<global::System.ValueTuple<int, int>, string>);
                string? ______request_0;
                if (!______usesDefaultUrlParameterFormatting)
                {
                    ______parts_0 = new global::System.ValueTuple<global::System.ValueTuple<int, int>, string>((7, 28), GeneratedRequestRunner.FormatUrlParameter(______settings, targetAccountRoleId, GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    ______request_0 = global::Refit.GeneratedRequestRunner.BuildRequestPath("/users/{targetAccountRoleId}/actions", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in ______parts_0));
                }
                else
                {
                    ______request_0 = GeneratedRequestRunner.BuildRequestPath("/users/{targetAccountRoleId}/actions", ______settings.AllowUnmatchedRouteParameters, (7, 28), targetAccountRoleId);
                }
                var ______request = new System.Net.Http.HttpRequestMessage(HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______request_0, ______settings.UrlResolution));
                ______request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.UserRelationshipActionDto>(______settings, dto, global::Refit.BodySerializationMethod.Default, !______settings.Buffered);
                ______request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(______request.Content, ______settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, "PostUserAction");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, @"/users/{targetAccountRoleId}/actions");
                if (______settings.CaptureMethodArguments)
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, ______arguments);
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.UserSummaryDto>,global::Zendavia.Shared.Dtos.v1.UserSummaryDto>(Client, ______request, ______settings, true, true, ______settings.Buffered, CancellationToken.None);
            }
        }
    }
}
#pragma warning restore
