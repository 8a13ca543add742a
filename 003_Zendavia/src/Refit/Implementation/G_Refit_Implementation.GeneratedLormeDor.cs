/*
 * Implements the IGameApiClient calls for game bookmarks, suggested library filters, full and
 * quick game search, and a GeForceNOW game lookup, each as a GET request. Every method reads the
 * shared _settings once, works out whether default URL-parameter formatting applies, and builds a
 * relative path from a route template plus any query values. It then creates an
 * HttpRequestMessage, attaches the configured options plus the method name and path template as
 * request properties, and optionally the raw arguments. Finally it hands the request to
 * GeneratedRequestRunner.SendAsync together with Client. The three static enum formatters turn
 * enum members into their declared names.
 */
namespace Refit.Implementation
{
    static partial class GeneratedLormeDor
    {
        sealed partial class ZendaviaApiClientsIGameApiClient : global::Zendavia.ApiClients.IGameApiClient
        {
            /// <summary>
            /// Sends GET /games/bookmarked with the paging fields of query flattened into
            /// query-string parameters, each under its own property name. The result is an
            /// IApiResponse wrapping a PaginationDto of PublicGameDto, while the other methods here
            /// return the concrete ApiResponse type.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>> GetBookmarkedGames( global::Zendavia.Shared.Dtos.v1.PaginationQuery query)
            {
                // Copies the field into a local once, so the whole request is built against one
                // settings object even if _settings is reassigned while this call runs.
                var __refitSettings = _settings;
                // Computed once per call. Every parameter below then takes one of two paths: the
                // cheap default path, or FormatUrlParameter, which also receives the settings and
                // the attribute provider.
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__refitSettings);
                // The builder starts from the bare route. Each Add call appends one key/value
                // pair, and Build produces the final path.
                var __queryBuilder = new global::Refit.GeneratedQueryStringBuilder(@"/games/bookmarked");
                // The cast to object forces a plain reference comparison, bypassing any ==
                // operator PaginationQuery might define. When query is null, no paging parameters
                // are added and the path stays /games/bookmarked.
                if((object) query != null)
                {
                    // PageNumber and PageSize are read without a null check, so they are sent
                    // whenever query is non-null, even when they are zero.
                    var query_PageNumber = query.PageNumber;
                     // Under default formatting the value goes through FormatInvariant. Otherwise
                     // FormatUrlParameter sees the value and the declaring type PaginationQuery.
                     // In both cases escape is false.
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "PageNumber", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_PageNumber) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_PageNumber, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var query_PageSize = query.PageSize;
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "PageSize", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_PageSize) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_PageSize, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var query_LastSeenValue = query.LastSeenValue;
                    // LastSeenValue is only sent when set. A null value leaves the key out
                    // entirely rather than sending it empty.
                    if(query_LastSeenValue != null)
                    {
                         // Under default formatting the value is added exactly as stored, with no
                         // FormatInvariant call, just as OrderByColumn is handled below.
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenValue", null, null), __usesDefaultUrlParameterFormatting ? query_LastSeenValue : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_LastSeenValue, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var query_LastSeenDate = query.LastSeenDate;
                    // LastSeenDate is tested with "is not null" and read through .Value, so it is
                    // a nullable value type. A missing date omits the parameter.
                    if(query_LastSeenDate is not null)
                    {
                         // The default path formats the unwrapped value, while the custom path
                         // passes the nullable itself to FormatUrlParameter.
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenDate", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_LastSeenDate.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_LastSeenDate, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var query_LastSeenId = query.LastSeenId;
                    // LastSeenId follows the same nullable rule as LastSeenDate: it is sent only
                    // when it has a value.
                    if(query_LastSeenId is not null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenId", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_LastSeenId.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_LastSeenId, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var query_OrderByColumn = query.OrderByColumn;
                    // OrderByColumn is omitted when null, so the request then carries no ordering
                    // column at all.
                    if(query_OrderByColumn != null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "OrderByColumn", null, null), __usesDefaultUrlParameterFormatting ? query_OrderByColumn : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_OrderByColumn, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var query_Ascending = query.Ascending;
                     // Ascending is always sent. Under default formatting it uses bool.ToString,
                     // so the value is "True" or "False" with a capital first letter.
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "Ascending", null, null), __usesDefaultUrlParameterFormatting ? query_Ascending.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_Ascending, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var query_TotalPages = query.TotalPages;
                     // TotalPages and TotalCount, like PageNumber and PageSize, are sent on every
                     // non-null query, whatever their values.
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "TotalPages", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_TotalPages) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_TotalPages, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var query_TotalCount = query.TotalCount;
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "TotalCount", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(query_TotalCount) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, query_TotalCount, ______queryAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                }
                // Joins the route and every pair added above into a single relative path. When
                // nothing was added, it is just the route.
                var __path = __queryBuilder.Build();
                // BuildRelativeUri combines the path with Client according to the configured
                // UrlResolution setting.
                var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __path, __refitSettings.UrlResolution));
                // The interface type is passed so options configured for IGameApiClient are
                // attached to this request.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, __refitSettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.MethodName, "GetBookmarkedGames");
                // Stores the unfilled template, not the built path, so anything reading this
                // property sees the route pattern.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/bookmarked");
                // Only when CaptureMethodArguments is on are the original argument values
                // attached, in declaration order.
                if(__refitSettings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(__request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { query });
                }
                // The first type argument is the wrapper returned to the caller and the second is
                // the body type to read. The three boolean flags are the same in all five methods
                // of this class.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>(Client, __request, __refitSettings, true, true, false);
            }
            /// <summary>
            /// Sends GET /games/suggested-filters with an optional filterType query value and
            /// returns a list of AccountGameFilterDto.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>> GetSuggestedLibraryFilters( string filterType)
            {
                var __refitSettings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__refitSettings);
                var __queryBuilder = new global::Refit.GeneratedQueryStringBuilder(@"/games/suggested-filters");
                // A null filterType adds no query string, so the request goes to the bare route.
                if(filterType != null)
                {
                     // Unlike the paging fields, the key is added through AddPreEscapedKey with
                     // the fixed name filterType, and no BuildQueryKey call is made. Under default
                     // formatting the string is used as given.
                     __queryBuilder.AddPreEscapedKey("filterType", __usesDefaultUrlParameterFormatting ? filterType : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, filterType, ______filterTypeAttributeProvider, typeof(string)), false);
                }
                var __path = __queryBuilder.Build();
                // This is the only method here that passes UriFormat.Unescaped to
                // BuildRelativeUri. The other four use the default overload.
                var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __path, __refitSettings.UrlResolution, global::System.UriFormat.Unescaped));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, __refitSettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.MethodName, "GetSuggestedLibraryFilters");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/suggested-filters");
                if(__refitSettings.CaptureMethodArguments)
                {
                    // filterType is captured even when it is null and was left out of the URL.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(__request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { filterType });
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>(Client, __request, __refitSettings, true, true, false);
            }
            /// <summary>
            /// Puts search into the route segment of /games/search/{search} and appends the paging
            /// fields of pagination as query parameters. The reply is read as a PublicSearchDto.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Public.PublicSearchDto>> SearchGames( string search,  global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination)
            {
                var __refitSettings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__refitSettings);
                // The tuple (14, 22) marks where {search} sits in the template. "/games/search/"
                // is 14 characters long, and the 8-character placeholder ends at 22.
                // BuildRequestPath replaces that span with the formatted search value and then
                // takes AllowUnmatchedRouteParameters into account.
                var __queryBuilder = new global::Refit.GeneratedQueryStringBuilder(global::Refit.GeneratedRequestRunner.BuildRequestPath(@"/games/search/{search}", __refitSettings.AllowUnmatchedRouteParameters, ((14, 22), __usesDefaultUrlParameterFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, search, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)))));
                // Same flattening as in GetBookmarkedGames, but values are formatted with the
                // pagination attribute provider. A null pagination leaves only the filled route.
                if((object) pagination != null)
                {
                    var pagination_PageNumber = pagination.PageNumber;
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "PageNumber", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_PageNumber) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_PageNumber, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var pagination_PageSize = pagination.PageSize;
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "PageSize", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_PageSize) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_PageSize, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var pagination_LastSeenValue = pagination.LastSeenValue;
                    // Null LastSeenValue is skipped here as well, so the key and value never
                    // appear with an empty value.
                    if(pagination_LastSeenValue != null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenValue", null, null), __usesDefaultUrlParameterFormatting ? pagination_LastSeenValue : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_LastSeenValue, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var pagination_LastSeenDate = pagination.LastSeenDate;
                    if(pagination_LastSeenDate is not null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenDate", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_LastSeenDate.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_LastSeenDate, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var pagination_LastSeenId = pagination.LastSeenId;
                    if(pagination_LastSeenId is not null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "LastSeenId", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_LastSeenId.Value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_LastSeenId, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var pagination_OrderByColumn = pagination.OrderByColumn;
                    if(pagination_OrderByColumn != null)
                    {
                         __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "OrderByColumn", null, null), __usesDefaultUrlParameterFormatting ? pagination_OrderByColumn : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_OrderByColumn, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    }
                    var pagination_Ascending = pagination.Ascending;
                     // Ascending is again always present on a non-null pagination, as "True" or
                     // "False" under default formatting.
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "Ascending", null, null), __usesDefaultUrlParameterFormatting ? pagination_Ascending.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_Ascending, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var pagination_TotalPages = pagination.TotalPages;
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "TotalPages", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_TotalPages) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_TotalPages, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                    var pagination_TotalCount = pagination.TotalCount;
                     // TotalCount is the last pair appended, so it ends the query string whenever
                     // pagination is non-null.
                     __queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(__refitSettings, "TotalCount", null, null), __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(pagination_TotalCount) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, pagination_TotalCount, ______paginationAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), escape: false);
                }
                // The route is already filled at this point, so Build only appends the collected
                // query pairs.
                var __path = __queryBuilder.Build();
                var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __path, __refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, __refitSettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.MethodName, "SearchGames");
                // The recorded template still contains {search} rather than the actual search
                // text.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/search/{search}");
                if(__refitSettings.CaptureMethodArguments)
                {
                    // Both arguments are captured, including pagination when it is null.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(__request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { search, pagination });
                }
                // The reply body is deserialized as PublicSearchDto and returned wrapped in an
                // ApiResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Public.PublicSearchDto>, global::Zendavia.Shared.Dtos.v1.Public.PublicSearchDto>(Client, __request, __refitSettings, true, true, false);
            }
            /// <summary>
            /// Sends GET /games/quick-search/{search} and returns a list of PublicGameSearchDto. It
            /// is the only method here that takes a CancellationToken.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameSearchDto>>> QuickSearch( string search,  global::System.Threading.CancellationToken cancellationToken)
            {
                var __refitSettings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__refitSettings);
                // No query builder is used, so the path is exactly the filled route. In (20, 28),
                // "/games/quick-search/" is 20 characters, and the 8-character {search}
                // placeholder ends at 28.
                var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath(@"/games/quick-search/{search}", __refitSettings.AllowUnmatchedRouteParameters, ((20, 28), __usesDefaultUrlParameterFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, search, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)))), __refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, __refitSettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.MethodName, "QuickSearch");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/quick-search/{search}");
                if(__refitSettings.CaptureMethodArguments)
                {
                    // The token is captured as the second argument along with search, as it was
                    // passed in.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(__request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { search, cancellationToken });
                }
                // The token is handed on to SendAsync as its final argument, so cancelling it
                // applies to this request.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameSearchDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameSearchDto>>(Client, __request, __refitSettings, true, true, false, cancellationToken);
            }
            /// <summary>
            /// Sends GET /games/GeForceNOW/{id} for a numeric id and returns a GeForceNOWGameDto.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>> GetGeForceNowGame( long id)
            {
                var __refitSettings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__refitSettings);
                // Under default formatting the generic BuildRequestPath<long> receives id
                // directly. Otherwise id is turned into text by FormatUrlParameter first. In both
                // cases (18, 22) marks the placeholder: "/games/GeForceNOW/" is 18 characters, and
                // {id} adds 4.
                var __path = __usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/games/GeForceNOW/{id}", __refitSettings.AllowUnmatchedRouteParameters, (18, 22), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/games/GeForceNOW/{id}", __refitSettings.AllowUnmatchedRouteParameters, ((18, 22), global::Refit.GeneratedRequestRunner.FormatUrlParameter(__refitSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))));
                var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __path, __refitSettings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, __refitSettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.MethodName, "GetGeForceNowGame");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/GeForceNOW/{id}");
                if(__refitSettings.CaptureMethodArguments)
                {
                    // The long id is boxed into the argument array when capture is on.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]?>(__request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { id });
                }
                // Like the other non-paged calls, it returns the concrete ApiResponse type with
                // the same three flags.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>, global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>(Client, __request, __refitSettings, true, true, false);
            }
            /// <summary>
            /// Maps each named GamePlatformType member to a string equal to its declared name, so
            /// Steam becomes "Steam".
            /// </summary>
            static string ______FormatEnumValue(global::Zendavia.Shared.Enums.GamePlatformType value)
            {
                switch(value)
                {
                    case global::Zendavia.Shared.Enums.GamePlatformType.None:
                        return "None";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Zendavia:
                        return "Zendavia";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Steam:
                        return "Steam";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Epic:
                        return "Epic";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Xbox:
                        return "Xbox";
                    case global::Zendavia.Shared.Enums.GamePlatformType.GeForceNOW:
                        return "GeForceNOW";
                    case global::Zendavia.Shared.Enums.GamePlatformType.BattleNet:
                        return "BattleNet";
                    case global::Zendavia.Shared.Enums.GamePlatformType.XboxCloud:
                        return "XboxCloud";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Battlestate:
                        return "Battlestate";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Riot:
                        return "Riot";
                    case global::Zendavia.Shared.Enums.GamePlatformType.Gog:
                        return "Gog";
                    case global::Zendavia.Shared.Enums.GamePlatformType.UbisoftConnect:
                        return "UbisoftConnect";
                    default:
                        // A value with no matching case falls back to Enum.ToString. For example,
                        // 99 cast to the enum and not defined becomes "99".
                        return value.ToString();
                }
            }
            /// <summary>
            /// Gives the declared name for each StoreTypeFilter member, from None to
            /// UpcomingReleases, and uses ToString for any other value.
            /// </summary>
            static string ______FormatEnumValue0(global::Zendavia.Shared.Enums.StoreTypeFilter value)
            {
                switch(value)
                {
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.None:
                        return "None";
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.TopSellers:
                        return "TopSellers";
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.MostPlayed:
                        return "MostPlayed";
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.NewReleases:
                        return "NewReleases";
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.PreReleases:
                        return "PreReleases";
                    case global::Zendavia.Shared.Enums.StoreTypeFilter.UpcomingReleases:
                        return "UpcomingReleases";
                    default:
                        return value.ToString();
                }
            }
            /// <summary>
            /// Handles the three PlatformType members None, Windows and MacOS by name. Any other
            /// value goes through ToString.
            /// </summary>
            static string ______FormatEnumValue1(global::Zendavia.Shared.Enums.PlatformType value)
            {
                switch(value)
                {
                    case global::Zendavia.Shared.Enums.PlatformType.None:
                        return "None";
                    case global::Zendavia.Shared.Enums.PlatformType.Windows:
                        return "Windows";
                    case global::Zendavia.Shared.Enums.PlatformType.MacOS:
                        return "MacOS";
                    default:
                        return value.ToString();
                }
            }
        }
    }
}
