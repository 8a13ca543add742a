namespace Refit.Implementation
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Globalization;
    using global::System.Net.Http;
    using global::System.Net.Http.Headers;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::Refit;

#pragma warning disable
    internal static partial class GeneratedLormeDor
    {
        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private sealed partial class ZendaviaApiClientsIUsersApiClient : global::Zendavia.ApiClients.IUsersApiClient
        {
            private static readonly global::System.Reflection.ICustomAttributeProvider ______statusesAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______searchTermAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationQueryAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider0 = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider1 = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private readonly global::Refit.IRequestBuilder _requestBuilder;

            private readonly global::Refit.RefitSettings _settings;

            public global::System.Net.Http.HttpClient Client { get; }

            public ZendaviaApiClientsIUsersApiClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            public ZendaviaApiClientsIUsersApiClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.Users.UserSummary>> GetUser(long targetAccountRoleId)
            {
                var ______refitSettings = _settings;
                var ____useDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______refitSettings);
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ("/users/{targetAccountRoleId}") switch { var ____segment0 when !____useDefaultFormatting => global::Refit.GeneratedRequestRunner.BuildRequestPath(____segment0, ______refitSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<(int Start, int End), string>[] { ((7, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, targetAccountRoleId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))) }), _ => global::Refit.GeneratedRequestRunner.BuildRequestPath("/users/{targetAccountRoleId}", ______refitSettings.AllowUnmatchedRouteParameters, (7, 28), targetAccountRoleId) }, ______refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______refitSettings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetUser");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/users/{targetAccountRoleId}");
                if (______refitSettings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { targetAccountRoleId });
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Models.Users.UserSummary>, global::Zendavia.Models.Users.UserSummary>(Client, ______requestMessage, ______refitSettings, true, true, false, default);
            }

            private static string ______FormatEnumValue(global::Zendavia.Shared.Enums.UserRelationshipStatus value) => value switch
            {
                global::Zendavia.Shared.Enums.UserRelationshipStatus.None => nameof(global::Zendavia.Shared.Enums.UserRelationshipStatus.None),
                global::Zendavia.Shared.Enums.UserRelationshipStatus.RequestSent => nameof(global::Zendavia.Shared.Enums.UserRelationshipStatus.RequestSent),
                global::Zendavia.Shared.Enums.UserRelationshipStatus.RequestReceived => nameof(global::Zendavia.Shared.Enums.UserRelationshipStatus.RequestReceived),
                global::Zendavia.Shared.Enums.UserRelationshipStatus.Friends => nameof(global::Zendavia.Shared.Enums.UserRelationshipStatus.Friends),
                global::Zendavia.Shared.Enums.UserRelationshipStatus.Blocked => nameof(global::Zendavia.Shared.Enums.UserRelationshipStatus.Blocked),
                _ => value.ToString()
            };
        }

        /// <inheritdoc />
        private sealed partial class ZendaviaApiClientsIStoreApiClient : global::Zendavia.ApiClients.IStoreApiClient
        {
            private static readonly global::System.Reflection.ICustomAttributeProvider ______filterAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______filterAttributeProvider0 = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider0 = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>> GetStoreGamesAsync(global::Zendavia.Shared.Dtos.v1.GameQuery filter, global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var ______refitSettings = _settings;
                var ____useDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______refitSettings);
                var ____queryKeyBuilder = new global::Refit.GeneratedQueryStringBuilder("/store/games");
                if (filter != null)
                {
                    var _____queryValueWithoutUrlEncoding1 = filter.Search;
                    if (_____queryValueWithoutUrlEncoding1 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Search", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding1, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding4 = filter.FilterType;
                    if (_____queryValueWithoutUrlEncoding4 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "FilterType", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding4, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding5 = filter.SourceFilter;
                    if (_____queryValueWithoutUrlEncoding5 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "SourceFilter", default, default), ____useDefaultFormatting ? ______FormatEnumValue(_____queryValueWithoutUrlEncoding5.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding5, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding6 = filter.StoreTypeFilter;
                    if (_____queryValueWithoutUrlEncoding6 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "StoreTypeFilter", default, default), ____useDefaultFormatting ? ______FormatEnumValue0(_____queryValueWithoutUrlEncoding6.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding6, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding7 = filter.PlatformType;
                    if (_____queryValueWithoutUrlEncoding7 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PlatformType", default, default), ____useDefaultFormatting ? ______FormatEnumValue1(_____queryValueWithoutUrlEncoding7.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding7, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding8 = filter.Genres;
                    var _____collectionQueryKey = global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Genres", default, default);
                    if (_____queryValueWithoutUrlEncoding8 != null)
                    {
                        if (____useDefaultFormatting)
                        {
                            ____queryKeyBuilder.BeginCollection(_____collectionQueryKey, ______refitSettings.CollectionFormat);
                            foreach (var _____queryParameterElement13 in _____queryValueWithoutUrlEncoding8)
                            {
                                ____queryKeyBuilder.AddCollectionValue(global::Refit.GeneratedRequestRunner.FormatInvariant<long>(_____queryParameterElement13));
                            }
                            ____queryKeyBuilder.EndCollection();
                        }
                        else
                        {
                            global::Refit.GeneratedRequestRunner.AddFormattedCollectionProperty(ref ____queryKeyBuilder, ______refitSettings, _____queryValueWithoutUrlEncoding8, _____collectionQueryKey, ______refitSettings.CollectionFormat, false, (typeof(long[]), ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                        }
                    }
                    var _____queryValueWithoutUrlEncoding9 = filter.Wishlisted;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Wishlisted", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding9.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding9, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding10 = filter.Hidden;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Hidden", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding10.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding10, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding11 = filter.IncludeHidden;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "IncludeHidden", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding11.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding11, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding12 = filter.Favorite;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Favorite", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding12.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding12, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding13 = filter.HasMods;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "HasMods", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding13.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding13, ______filterAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                }
                if (pagination != null)
                {
                    var _____queryValueWithoutUrlEncoding14 = pagination.PageNumber;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PageNumber", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding14) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding14, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding15 = pagination.PageSize;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PageSize", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding15) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding15, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding16 = pagination.LastSeenValue;
                    if (_____queryValueWithoutUrlEncoding16 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenValue", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding16 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding16, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding17 = pagination.LastSeenDate;
                    if (_____queryValueWithoutUrlEncoding17 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenDate", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(_____queryValueWithoutUrlEncoding17.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding17, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding18 = pagination.LastSeenId;
                    if (_____queryValueWithoutUrlEncoding18 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenId", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(_____queryValueWithoutUrlEncoding18.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding18, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding19 = pagination.OrderByColumn;
                    if (_____queryValueWithoutUrlEncoding19 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "OrderByColumn", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding19 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding19, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding20 = pagination.Ascending;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Ascending", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding20.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding20, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding21 = pagination.TotalPages;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "TotalPages", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding21) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding21, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding22 = pagination.TotalCount;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "TotalCount", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding22) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding22, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryKeyBuilder.Build(), ______refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______refitSettings, typeof(global::Zendavia.ApiClients.IStoreApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetStoreGamesAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/store/games");
                if (______refitSettings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { filter, pagination });
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>(Client, ______requestMessage, ______refitSettings, true, true, false, default);
            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicFeaturedDto>>> GetStoreFeaturedGamesAsync()
            {
                var ______refitSettings = _settings;
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/store/games/featured", ______refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______refitSettings, typeof(global::Zendavia.ApiClients.IStoreApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetStoreFeaturedGamesAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/store/games/featured");
                if (______refitSettings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[0]);
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicFeaturedDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicFeaturedDto>>(Client, ______requestMessage, ______refitSettings, true, true, false, default);
            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>> GetOrganizationStoreGames(long organizationId, global::Zendavia.Shared.Dtos.v1.GameQuery filter, global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var ______refitSettings = _settings;
                var ____useDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______refitSettings);
                var ____queryKeyBuilder = new global::Refit.GeneratedQueryStringBuilder(("/store/games/organizations/{organizationId}") switch { var ____segment0 when !____useDefaultFormatting => global::Refit.GeneratedRequestRunner.BuildRequestPath(____segment0, ______refitSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<(int Start, int End), string>[] { ((27, 43), global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, organizationId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))) }), _ => global::Refit.GeneratedRequestRunner.BuildRequestPath("/store/games/organizations/{organizationId}", ______refitSettings.AllowUnmatchedRouteParameters, (27, 43), organizationId) });
                if (filter != null)
                {
                    var _____queryValueWithoutUrlEncoding26 = filter.Search;
                    if (_____queryValueWithoutUrlEncoding26 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Search", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding26 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding26, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding29 = filter.FilterType;
                    if (_____queryValueWithoutUrlEncoding29 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "FilterType", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding29 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding29, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding30 = filter.SourceFilter;
                    if (_____queryValueWithoutUrlEncoding30 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "SourceFilter", default, default), ____useDefaultFormatting ? ______FormatEnumValue(_____queryValueWithoutUrlEncoding30.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding30, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding31 = filter.StoreTypeFilter;
                    if (_____queryValueWithoutUrlEncoding31 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "StoreTypeFilter", default, default), ____useDefaultFormatting ? ______FormatEnumValue0(_____queryValueWithoutUrlEncoding31.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding31, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding32 = filter.PlatformType;
                    if (_____queryValueWithoutUrlEncoding32 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PlatformType", default, default), ____useDefaultFormatting ? ______FormatEnumValue1(_____queryValueWithoutUrlEncoding32.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding32, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding33 = filter.Genres;
                    var _____collectionQueryKey = global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Genres", default, default);
                    if (_____queryValueWithoutUrlEncoding33 != null)
                    {
                        if (____useDefaultFormatting)
                        {
                            ____queryKeyBuilder.BeginCollection(_____collectionQueryKey, ______refitSettings.CollectionFormat);
                            foreach (var _____queryParameterElement48 in _____queryValueWithoutUrlEncoding33)
                            {
                                ____queryKeyBuilder.AddCollectionValue(global::Refit.GeneratedRequestRunner.FormatInvariant<long>(_____queryParameterElement48));
                            }
                            ____queryKeyBuilder.EndCollection();
                        }
                        else
                        {
                            global::Refit.GeneratedRequestRunner.AddFormattedCollectionProperty(ref ____queryKeyBuilder, ______refitSettings, _____queryValueWithoutUrlEncoding33, _____collectionQueryKey, ______refitSettings.CollectionFormat, false, (typeof(long[]), ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                        }
                    }
                    var _____queryValueWithoutUrlEncoding34 = filter.Wishlisted;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Wishlisted", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding34.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding34, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding35 = filter.Hidden;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Hidden", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding35.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding35, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding36 = filter.IncludeHidden;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "IncludeHidden", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding36.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding36, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding37 = filter.Favorite;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Favorite", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding37.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding37, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                    var _____queryValueWithoutUrlEncoding38 = filter.HasMods;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "HasMods", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding38.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding38, ______filterAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                }
                if (pagination != null)
                {
                    var _____queryValueWithoutUrlEncoding39 = pagination.PageNumber;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PageNumber", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding39) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding39, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding40 = pagination.PageSize;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "PageSize", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding40) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding40, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding41 = pagination.LastSeenValue;
                    if (_____queryValueWithoutUrlEncoding41 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenValue", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding41 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding41, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding42 = pagination.LastSeenDate;
                    if (_____queryValueWithoutUrlEncoding42 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenDate", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(_____queryValueWithoutUrlEncoding42.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding42, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding43 = pagination.LastSeenId;
                    if (_____queryValueWithoutUrlEncoding43 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "LastSeenId", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(_____queryValueWithoutUrlEncoding43.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding43, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding44 = pagination.OrderByColumn;
                    if (_____queryValueWithoutUrlEncoding44 != null)
                    {
                        ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "OrderByColumn", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding44 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding44, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var _____queryValueWithoutUrlEncoding45 = pagination.Ascending;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "Ascending", default, default), ____useDefaultFormatting ? _____queryValueWithoutUrlEncoding45.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding45, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding46 = pagination.TotalPages;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "TotalPages", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding46) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding46, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var _____queryValueWithoutUrlEncoding47 = pagination.TotalCount;
                    ____queryKeyBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(______refitSettings, "TotalCount", default, default), ____useDefaultFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(_____queryValueWithoutUrlEncoding47) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______refitSettings, _____queryValueWithoutUrlEncoding47, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryKeyBuilder.Build(), ______refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______refitSettings, typeof(global::Zendavia.ApiClients.IStoreApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetOrganizationStoreGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/store/games/organizations/{organizationId}");
                if (______refitSettings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { organizationId, filter, pagination });
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>(Client, ______requestMessage, ______refitSettings, true, true, false, default);
            }
        }
    }
}
#pragma warning restore
