#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using global::Zendavia.ApiClients;
    using global::Zendavia.Enums;
    using global::Zendavia.Shared.Dtos.v1;
    using global::Zendavia.Shared.Dtos.v1.Accounts;
    using global::Zendavia.Shared.Dtos.v1.Organizations;
    using global::Zendavia.Shared.Dtos.v1.Stores;
    using global::Zendavia.Shared.Enums;
    using global::RefitInternalGenerated.LormeDor;

    internal static partial class GeneratedLormeDor
    {
        [GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsILibraryApiClient : global::Zendavia.ApiClients.ILibraryApiClient
        {
            private readonly IRequestBuilder _requestBuilder;
            private readonly RefitSettings _settings;

            public HttpClient Client { get; }

            public ZendaviaApiClientsILibraryApiClient(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;

                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            public ZendaviaApiClientsILibraryApiClient(HttpClient client, RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            public global::System.Threading.Tasks.Task<ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>> GetLibraryGameById(long id)
            {
                var ___settings = _settings;
                var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___request = new HttpRequestMessage(HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, !___usesDefaultFormatting ? GeneratedRequestRunner.BuildRequestPath("/games/inventory/{id}", ___settings.AllowUnmatchedRouteParameters, ((17, 21), GeneratedRequestRunner.FormatUrlParameter(___settings, id, GeneratedParameterAttributeProvider.Empty, typeof(long)))) : GeneratedRequestRunner.BuildRequestPath<long>("/games/inventory/{id}", ___settings.AllowUnmatchedRouteParameters, (17, 21), id), ___settings.UrlResolution));
                GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.ILibraryApiClient));
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodName, "GetLibraryGameById");
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.RelativePathTemplate, "/games/inventory/{id}");
                if (___settings.CaptureMethodArguments)
                {
                    GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodArguments, new object[] { id });
                }
                return GeneratedRequestRunner.SendAsync<ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>, global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>(Client, ___request, ___settings, true, true, false, CancellationToken.None);
            }

            public global::System.Threading.Tasks.Task<ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>>> GetLibraryGames(global::Zendavia.Shared.Dtos.v1.PaginationQuery query, bool? hidden, bool? includeHidden, global::System.Threading.CancellationToken cancellationToken)
            {
                var ___settings = _settings;
                var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___queryBuilder = new GeneratedQueryStringBuilder("/games/inventory", false);
                if (((object)query) != null)
                {
                    {
                        var item = query.PageNumber;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "PageNumber", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = query.PageSize;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "PageSize", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = query.LastSeenValue;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenValue", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item, false);
                        }
                    }
                    {
                        var item = query.LastSeenDate;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenDate", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(item.Value, null), false);
                        }
                    }
                    {
                        var item = query.LastSeenId;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenId", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<long>(item.Value, null), false);
                        }
                    }
                    {
                        var item = query.OrderByColumn;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "OrderByColumn", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item, false);
                        }
                    }
                    {
                        var item = query.Ascending;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Ascending", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item.ToString(), false);
                    }
                    {
                        var item = query.TotalPages;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "TotalPages", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = query.TotalCount;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "TotalCount", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                }
                if (hidden != null)
                {
                    ___queryBuilder.AddPreEscapedKey("hidden", !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, hidden, ______hiddenAttributeProvider, typeof(bool?)) : hidden.Value.ToString(), false);
                }
                if (includeHidden != null)
                {
                    ___queryBuilder.AddPreEscapedKey("includeHidden", !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, includeHidden, ______includeHiddenAttributeProvider, typeof(bool?)) : includeHidden.Value.ToString(), false);
                }
                var ___request = new HttpRequestMessage(HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___queryBuilder.Build(), ___settings.UrlResolution));
                GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.ILibraryApiClient));
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodName, "GetLibraryGames");
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.RelativePathTemplate, "/games/inventory");
                if (___settings.CaptureMethodArguments)
                {
                    GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodArguments, new object[] { query, hidden, includeHidden, cancellationToken });
                }
                return
                    GeneratedRequestRunner.SendAsync<ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>>(
                        Client,
                        ___request,
                        ___settings,
                        true,
                        true,
                        false,
                        cancellationToken);
            }

            private static string ______FormatEnumValue(global::Zendavia.Enums.PlatformType value)
            {
                switch(value)
                {
                    case global::Zendavia.Enums.PlatformType.None:
                        return "None";
                    case global::Zendavia.Enums.PlatformType.Windows:
                        return "Windows";
                    case global::Zendavia.Enums.PlatformType.MacOS:
                        return "MacOS";
                    case global::Zendavia.Enums.PlatformType.Universal:
                        return "Universal";
                    default:
                        return value.ToString();
                }
            }

            public global::System.Threading.Tasks.Task<ApiResponse<string>> GetInventoryDownloadUrl(long id, global::Zendavia.Enums.PlatformType platformType)
            {
                var ___settings = _settings;
                var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___queryBuilder = new GeneratedQueryStringBuilder(!___usesDefaultFormatting ? GeneratedRequestRunner.BuildRequestPath("/games/inventory/{id}/download", ___settings.AllowUnmatchedRouteParameters, ((17, 21), GeneratedRequestRunner.FormatUrlParameter(___settings, id, GeneratedParameterAttributeProvider.Empty, typeof(long)))) : GeneratedRequestRunner.BuildRequestPath<long>("/games/inventory/{id}/download", ___settings.AllowUnmatchedRouteParameters, (17, 21), id), false);
                ___queryBuilder.AddPreEscapedKey("platformType", !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, platformType, ______platformTypeAttributeProvider, typeof(global::Zendavia.Enums.PlatformType)) : ______FormatEnumValue(platformType), false);
                var ___request = new HttpRequestMessage(HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___queryBuilder.Build(), ___settings.UrlResolution));
                GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.ILibraryApiClient));
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodName, "GetInventoryDownloadUrl");
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.RelativePathTemplate, "/games/inventory/{id}/download");
                if (___settings.CaptureMethodArguments)
                {
                    GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodArguments, new object[] { id, platformType });
                }
                return GeneratedRequestRunner.SendAsync<ApiResponse<string>, string>(Client, ___request, ___settings, true, true, false, CancellationToken.None);
            }

            private static string ______FormatEnumValue0(global::Zendavia.Shared.Enums.GamePlatformType value)
            {
                switch(value)
                {
                    case (global::Zendavia.Shared.Enums.GamePlatformType)0:
                        return "None";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)1:
                        return "Zendavia";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)2:
                        return "Steam";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)4:
                        return "Epic";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)8:
                        return "Xbox";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)16:
                        return "GeForceNOW";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)32:
                        return "BattleNet";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)64:
                        return "XboxCloud";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)128:
                        return "Battlestate";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)256:
                        return "Riot";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)512:
                        return "Gog";
                    case (global::Zendavia.Shared.Enums.GamePlatformType)1024:
                        return "UbisoftConnect";
                    default:
                        return value.ToString();
                }
            }

            private static string ______FormatEnumValue1(global::Zendavia.Shared.Enums.StoreTypeFilter value)
            {
                switch(value)
                {
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)0:
                        return "None";
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)1:
                        return "TopSellers";
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)2:
                        return "MostPlayed";
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)3:
                        return "NewReleases";
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)4:
                        return "PreReleases";
                    case (global::Zendavia.Shared.Enums.StoreTypeFilter)5:
                        return "UpcomingReleases";
                    default:
                        return value.ToString();
                }
            }

            private static string ______FormatEnumValue2(global::Zendavia.Shared.Enums.PlatformType value)
            {
                switch(value)
                {
                    case (global::Zendavia.Shared.Enums.PlatformType)0:
                        return "None";
                    case (global::Zendavia.Shared.Enums.PlatformType)1:
                        return "Windows";
                    case (global::Zendavia.Shared.Enums.PlatformType)2:
                        return "MacOS";
                    default:
                        return value.ToString();
                }
            }

            public global::System.Threading.Tasks.Task<ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.StreamableGameDto>>> GetStreamableGames(global::Zendavia.Shared.Dtos.v1.GameQuery query, global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination, global::System.Threading.CancellationToken cancellationToken)
            {
                var ___settings = _settings;
                var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___queryBuilder = new GeneratedQueryStringBuilder("/games/streamable", false);
                if (((object)query) != null)
                {
                    {
                        var item = query.Search;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Search", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item, false);
                        }
                    }
                    {
                        var item = query.FilterType;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "FilterType", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item, false);
                        }
                    }
                    {
                        var item = query.SourceFilter;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "SourceFilter", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : ______FormatEnumValue0(item.Value), false);
                        }
                    }
                    {
                        var item = query.StoreTypeFilter;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "StoreTypeFilter", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : ______FormatEnumValue1(item.Value), false);
                        }
                    }
                    {
                        var item = query.PlatformType;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "PlatformType", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : ______FormatEnumValue2(item.Value), false);
                        }
                    }
                    {
                        var item = query.Genres;
                        var key_0 = GeneratedRequestRunner.BuildQueryKey(___settings, "Genres", null, null);
                        if (item != null)
                        {
                            if (___usesDefaultFormatting)
                            {
                                ___queryBuilder.BeginCollection(key_0, ___settings.CollectionFormat, false);
                                foreach(var val in item)
                                {
                                    ___queryBuilder.AddCollectionValue(GeneratedRequestRunner.FormatInvariant<long>(val, null));
                                }
                                ___queryBuilder.EndCollection();
                            }
                            else
                            {
                                GeneratedRequestRunner.AddFormattedCollectionProperty(ref ___queryBuilder, ___settings, item, key_0, ___settings.CollectionFormat, false, (typeof(long[]), ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                            }
                        }
                    }
                    {
                        var item = query.Wishlisted;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Wishlisted", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item.ToString(), false);
                    }
                    {
                        var item = query.Hidden;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Hidden", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item.ToString(), false);
                    }
                    {
                        var item = query.IncludeHidden;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "IncludeHidden", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item.ToString(), false);
                    }
                    {
                        var item = query.Favorite;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Favorite", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item.ToString(), false);
                    }
                    {
                        var item = query.HasMods;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "HasMods", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)) : item.ToString(), false);
                    }
                }
                if (((object)pagination) != null)
                {
                    {
                        var item = pagination.PageNumber;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "PageNumber", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = pagination.PageSize;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "PageSize", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = pagination.LastSeenValue;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenValue", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item, false);
                        }
                    }
                    {
                        var item = pagination.LastSeenDate;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenDate", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(item.Value, null), false);
                        }
                    }
                    {
                        var item = pagination.LastSeenId;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenId", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<long>(item.Value, null), false);
                        }
                    }
                    {
                        var item = pagination.OrderByColumn;
                        if (item != null)
                        {
                            ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "OrderByColumn", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item, false);
                        }
                    }
                    {
                        var item = pagination.Ascending;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "Ascending", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : item.ToString(), false);
                    }
                    {
                        var item = pagination.TotalPages;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "TotalPages", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                    {
                        var item = pagination.TotalCount;
                        ___queryBuilder.Add(GeneratedRequestRunner.BuildQueryKey(___settings, "TotalCount", null, null), !___usesDefaultFormatting ? GeneratedRequestRunner.FormatUrlParameter(___settings, item, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)) : GeneratedRequestRunner.FormatInvariant<int>(item, null), false);
                    }
                }
                var ___request = new HttpRequestMessage(HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___queryBuilder.Build(), ___settings.UrlResolution));
                GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.ILibraryApiClient));
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodName, "GetStreamableGames");
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.RelativePathTemplate, "/games/streamable");
                if (___settings.CaptureMethodArguments)
                {
                    GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodArguments, new object[] { query, pagination, cancellationToken });
                }
                return
                    GeneratedRequestRunner.SendAsync<ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.StreamableGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.StreamableGameDto>>(
                        Client,
                        ___request,
                        ___settings,
                        true,
                        true,
                        false,
                        cancellationToken);
            }
            private static readonly global::System.Reflection.ICustomAttributeProvider ______queryAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
            private static readonly global::System.Reflection.ICustomAttributeProvider ______hiddenAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
            private static readonly global::System.Reflection.ICustomAttributeProvider ______includeHiddenAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
            private static readonly global::System.Reflection.ICustomAttributeProvider ______platformTypeAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
            private static readonly global::System.Reflection.ICustomAttributeProvider ______queryAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        }

        [GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private sealed partial class ZendaviaApiClientsIOrganizationsApiClient : global::Zendavia.ApiClients.IOrganizationsApiClient
        {
            private readonly IRequestBuilder _requestBuilder;
            private readonly RefitSettings _settings;

            public HttpClient Client { get; }

            public ZendaviaApiClientsIOrganizationsApiClient(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;

                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            public ZendaviaApiClientsIOrganizationsApiClient(HttpClient client, RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            public global::System.Threading.Tasks.Task<ApiResponse<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>> Get(long organizationId)
            {
                var ___settings = _settings;
                var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___request = new HttpRequestMessage(HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, !___usesDefaultFormatting ? GeneratedRequestRunner.BuildRequestPath("/organizations/{organizationId}", ___settings.AllowUnmatchedRouteParameters, ((15, 31), GeneratedRequestRunner.FormatUrlParameter(___settings, organizationId, GeneratedParameterAttributeProvider.Empty, typeof(long)))) : GeneratedRequestRunner.BuildRequestPath<long>("/organizations/{organizationId}", ___settings.AllowUnmatchedRouteParameters, (15, 31), organizationId), ___settings.UrlResolution));
                GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IOrganizationsApiClient));
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodName, "Get");
                GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.RelativePathTemplate, "/organizations/{organizationId}");
                if (___settings.CaptureMethodArguments)
                {
                    GeneratedRequestRunner.AddRequestProperty(___request, HttpRequestMessageOptions.MethodArguments, new object[] { organizationId });
                }
                return GeneratedRequestRunner.SendAsync<ApiResponse<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>, global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>(Client, ___request, ___settings, true, true, false, CancellationToken.None);
            }
        }
    }
}
#pragma warning restore
