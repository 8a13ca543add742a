/*
 * Implements the admin API client interface as a Refit client: each method turns its arguments
 * into one GET request, sends it, and returns the response wrapped in an ApiResponse. A call reads
 * the shared `_settings` field and `Client` once, fills the route template, and then appends query
 * keys. Those keys come from the PaginationQuery fields, and for one method from an extra
 * `isMobile` flag. It then tags the request with its method name, route template and, when
 * enabled, its arguments, and sends it through GeneratedRequestRunner.SendAsync. No method keeps
 * state between calls, and none can be cancelled by the caller, because each passes
 * CancellationToken.None.
 */
namespace Refit.Implementation
{
    internal static partial class GeneratedLormeDor
    {
        private sealed partial class ZendaviaApiClientsIAdminApiClient : global::Zendavia.ApiClients.IAdminApiClient
        {
            /// <summary>
            /// Issues GET /admins/products/games/{name} with `name` placed in the path and every
            /// populated paging field appended as a query key. It returns the body as a
            /// PaginationDto of AdminGameDto inside an ApiResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>> SearchGames(string name, global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                // The settings reference is read into a local once, so route building, query keys,
                // value formatting and sending all use the same settings object for this call.
                var ______settings = _settings;
                // When this flag is true, values skip the settings formatter. Numbers and dates go
                // through FormatInvariant, strings pass through unchanged, and booleans use
                // ToString. When it is false, every value goes through FormatUrlParameter with the
                // settings.
                var ______useDefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                // The tuple (23, 29) marks the placeholder span in the template.
                // "/admins/products/games/" is 23 characters, so "{" sits at index 23, and
                // "{name}" is 6 characters long, ending at 29. Editing the template text without
                // updating these offsets would misplace the substituted value.
                var ______queryBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder(global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/admins/products/games/{name}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int> Location, string Value)>(new (global::System.ValueTuple<int, int> Location, string Value)[] { (new global::System.ValueTuple<int, int>(23, 29), ______useDefaultUrlParameterFormatting ? name : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, name, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))) })), false);
                // A null paginationQuery adds no paging keys at all, and the request goes to the
                // filled path with no query string from this block.
                if ((object)paginationQuery != null)
                {
                    // PageNumber and PageSize are appended unconditionally whenever a
                    // paginationQuery object is given, so a default value is still sent rather
                    // than omitted. Each key name is passed through BuildQueryKey, which lets the
                    // settings decide the final key text.
                    var pageNumber = paginationQuery.PageNumber;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageNumber) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageNumber, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var pageSize = paginationQuery.PageSize;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageSize) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageSize, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    // LastSeenValue is already a string, as the default branch shows by using it
                    // as is. It is only added when non-null, so an absent cursor value produces no
                    // key rather than an empty one.
                    var lastSeenValue = paginationQuery.LastSeenValue;
                    if (lastSeenValue != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue"), ______useDefaultUrlParameterFormatting ? lastSeenValue : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenValue, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    {
                        // LastSeenDate is nullable. The inner braces only scope this local. The
                        // cast to DateTime after the null check unwraps the value so
                        // FormatInvariant receives a plain DateTime.
                        var lastSeenDate = paginationQuery.LastSeenDate;
                        if (lastSeenDate is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((global::System.DateTime)lastSeenDate) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenDate, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    {
                        // LastSeenId is nullable and handled like LastSeenDate: the key is skipped
                        // when it is null, and otherwise the value is unwrapped to long before
                        // invariant formatting.
                        var lastSeenId = paginationQuery.LastSeenId;
                        if (lastSeenId is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((long)lastSeenId) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenId, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    // OrderByColumn is a string added only when non-null, so the server sees no
                    // sort column unless one is set.
                    var orderByColumn = paginationQuery.OrderByColumn;
                    if (orderByColumn != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn"), ______useDefaultUrlParameterFormatting ? orderByColumn : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, orderByColumn, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    // On the default path Ascending is rendered by bool.ToString, which gives
                    // "True" or "False" with a capital letter, not FormatInvariant. It is always
                    // added when paginationQuery is present.
                    var ascending = paginationQuery.Ascending;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending"), ______useDefaultUrlParameterFormatting ? ascending.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, ascending, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    // TotalPages and TotalCount are sent back as query keys like the other paging
                    // fields, unconditionally whenever paginationQuery is non-null.
                    var totalPages = paginationQuery.TotalPages;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalPages) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalPages, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalCount = paginationQuery.TotalCount;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalCount) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalCount, ______paginationQueryAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                // Build is called only after every key has been added, so the relative URI holds
                // the filled path plus all query keys. BuildRelativeUri combines it with the
                // client using the settings' UrlResolution mode.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                // Options configured in the settings for the IAdminApiClient interface are
                // attached before the method-specific properties below.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The method name and the unfilled route template are stored on the request so
                // handlers further down the pipeline can identify the call. The template is stored
                // with "{name}" still in it, not the substituted value.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodName, "SearchGames");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/games/{name}");
                // The raw argument array, in parameter order, is attached only when the settings
                // ask for it, so by default the arguments are not kept on the request.
                if (______settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { name, paginationQuery });
                }
                // The first type argument is the value the task yields, and the second is the body
                // type carried inside the ApiResponse. useApiResponse selects the wrapper result,
                // and the call passes CancellationToken.None, so callers cannot cancel it through
                // this method.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>(Client, ______request, ______settings, useApiResponse: true, wrapNullContent: true, cts: global::System.Threading.CancellationToken.None);
            }
            /// <summary>
            /// Sends GET /games/store with no parameters and returns an array of
            /// StoreGameSummaryDto inside an ApiResponse. With no values to format, it skips the
            /// formatting flag and the query builder entirely.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto[]>> GetStoreGames()
            {
                var ______settings = _settings;
                // The path is a fixed literal with no placeholders, so it goes straight to
                // BuildRelativeUri without BuildRequestPath.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/games/store", ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetStoreGames");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/store");
                if (______settings.CaptureMethodArguments)
                {
                    // Even with no parameters, an empty argument array is attached when capture is
                    // on, so handlers that read MethodArguments get an array rather than finding
                    // the property missing.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {  });
                }
                // The response body is an array of StoreGameSummaryDto rather than a
                // PaginationDto, so this endpoint returns all store games in one response with no
                // paging.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto[]>, global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto[]>(Client, ______request, ______settings, useApiResponse: true, wrapNullContent: true, cts: global::System.Threading.CancellationToken.None);
            }

            /// <summary>
            /// Issues GET /admins/products/games/summary/{search} with the same paging keys as
            /// SearchGames plus an isMobile key, and returns a PaginationDto of
            /// AdminGameSummaryDto.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameSummaryDto>>> SearchGamesSummary(string search, global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery, bool isMobile)
            {
                var ______settings = _settings;
                var ______useDefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                // The tuple (31, 39) marks "{search}". "/admins/products/games/summary/" is 31
                // characters, so "{" is at index 31, and the 8-character placeholder ends at 39.
                var ______queryBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder(global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/admins/products/games/summary/{search}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int> Location, string Value)>(new (global::System.ValueTuple<int, int> Location, string Value)[] { (new global::System.ValueTuple<int, int>(31, 39), ______useDefaultUrlParameterFormatting ? search : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, search, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))) })), false);
                // This paging block matches the one in SearchGames key for key, but passes the
                // attribute provider field numbered 3 to FormatUrlParameter; each method uses its
                // own provider field.
                if ((object)paginationQuery != null)
                {
                    var pageNumber = paginationQuery.PageNumber;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageNumber) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageNumber, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var pageSize = paginationQuery.PageSize;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageSize) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageSize, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var lastSeenValue = paginationQuery.LastSeenValue;
                    if (lastSeenValue != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue"), ______useDefaultUrlParameterFormatting ? lastSeenValue : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenValue, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    {
                        var lastSeenDate = paginationQuery.LastSeenDate;
                        if (lastSeenDate is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((global::System.DateTime)lastSeenDate) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenDate, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    {
                        var lastSeenId = paginationQuery.LastSeenId;
                        if (lastSeenId is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((long)lastSeenId) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenId, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    var orderByColumn = paginationQuery.OrderByColumn;
                    if (orderByColumn != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn"), ______useDefaultUrlParameterFormatting ? orderByColumn : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, orderByColumn, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var ascending = paginationQuery.Ascending;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending"), ______useDefaultUrlParameterFormatting ? ascending.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, ascending, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalPages = paginationQuery.TotalPages;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalPages) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalPages, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalCount = paginationQuery.TotalCount;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalCount) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalCount, ______paginationQueryAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                // isMobile is added after the paging block and outside its null check, so it is
                // sent even when paginationQuery is null. Unlike the paging keys, its name is a
                // fixed "isMobile" passed to AddPreEscapedKey rather than through BuildQueryKey,
                // so key-naming settings do not change it. On the default path it renders as
                // "True" or "False".
                ______queryBuilder.AddPreEscapedKey("isMobile", ______useDefaultUrlParameterFormatting ? isMobile.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, isMobile, ______isMobileAttributeProvider2, typeof(bool)), false);
                // The URI is built only after isMobile is added, so the flag appears after any
                // paging keys in the builder's contents.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodName, "SearchGamesSummary");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/games/summary/{search}");
                if (______settings.CaptureMethodArguments)
                {
                    // The captured array lists search, paginationQuery and isMobile in declaration
                    // order; isMobile is boxed as an object.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { search, paginationQuery, isMobile });
                }
                // The body type here is a PaginationDto of AdminGameSummaryDto, which differs from
                // SearchGames, so callers get summary records for the same kind of paged search.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameSummaryDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameSummaryDto>>(Client, ______request, ______settings, useApiResponse: true, wrapNullContent: true, cts: global::System.Threading.CancellationToken.None);
            }

            /// <summary>
            /// This call has the same paging behavior as SearchGames, but it targets the "zendavia"
            /// product route and takes productName as its route value.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>> GetProductsWithZendaviaExternalProducts(string productName, global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                var ______settings = _settings;
                var ______useDefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                // The span (32, 45) covers "{productName}" in
                // "/admins/products/games/zendavia/{productName}", and 45 - 32 = 13 is the
                // placeholder's length. The offsets are tied to the exact template text.
                var ______queryBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder(global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/admins/products/games/zendavia/{productName}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int> Location, string Value)>(new (global::System.ValueTuple<int, int> Location, string Value)[] { (new global::System.ValueTuple<int, int>(32, 45), ______useDefaultUrlParameterFormatting ? productName : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, productName, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))) })), false);
                // The paging block is the same as in the other paged methods but uses the
                // attribute provider field numbered 4. A null paginationQuery again leaves the
                // query string out.
                if ((object)paginationQuery != null)
                {
                    var pageNumber = paginationQuery.PageNumber;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageNumber) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageNumber, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var pageSize = paginationQuery.PageSize;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageSize) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageSize, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var lastSeenValue = paginationQuery.LastSeenValue;
                    if (lastSeenValue != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue"), ______useDefaultUrlParameterFormatting ? lastSeenValue : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenValue, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    {
                        var lastSeenDate = paginationQuery.LastSeenDate;
                        if (lastSeenDate is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((global::System.DateTime)lastSeenDate) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenDate, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    {
                        var lastSeenId = paginationQuery.LastSeenId;
                        if (lastSeenId is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((long)lastSeenId) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenId, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    var orderByColumn = paginationQuery.OrderByColumn;
                    if (orderByColumn != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn"), ______useDefaultUrlParameterFormatting ? orderByColumn : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, orderByColumn, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var ascending = paginationQuery.Ascending;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending"), ______useDefaultUrlParameterFormatting ? ascending.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, ascending, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalPages = paginationQuery.TotalPages;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalPages) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalPages, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalCount = paginationQuery.TotalCount;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalCount) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalCount, ______paginationQueryAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                // The relative URI carries the product name in the path segment after "zendavia/"
                // and the paging keys in the query.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProductsWithZendaviaExternalProducts");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/games/zendavia/{productName}");
                if (______settings.CaptureMethodArguments)
                {
                    // The captured arguments are productName and paginationQuery, matching the
                    // parameter list.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { productName, paginationQuery });
                }
                // The result type is the same PaginationDto of AdminGameDto that SearchGames
                // returns, so callers can handle both responses the same way.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameDto>>(Client, ______request, ______settings, useApiResponse: true, wrapNullContent: true, cts: global::System.Threading.CancellationToken.None);
            }

            /// <summary>
            /// Issues GET /admins/gaming-key-features with only paging keys and returns a
            /// PaginationDto of AdminGamingKeyFeatureDto. This is the only paged method here with
            /// no route value.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGamingKeyFeatureDto>>> GetPaginatedGamingKeyFeatures(global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                var ______settings = _settings;
                var ______useDefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
                // With no placeholder in the path, the builder starts from the literal path, and
                // BuildRequestPath and AllowUnmatchedRouteParameters play no part in this call.
                var ______queryBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder("/admins/gaming-key-features", false);
                // This block uses the attribute provider field numbered 5. If paginationQuery is
                // null, the request goes to the bare path with no query string.
                if ((object)paginationQuery != null)
                {
                    var pageNumber = paginationQuery.PageNumber;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageNumber"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageNumber) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageNumber, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var pageSize = paginationQuery.PageSize;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "PageSize"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(pageSize) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, pageSize, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var lastSeenValue = paginationQuery.LastSeenValue;
                    if (lastSeenValue != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenValue"), ______useDefaultUrlParameterFormatting ? lastSeenValue : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenValue, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    {
                        var lastSeenDate = paginationQuery.LastSeenDate;
                        if (lastSeenDate is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenDate"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((global::System.DateTime)lastSeenDate) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenDate, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    {
                        var lastSeenId = paginationQuery.LastSeenId;
                        if (lastSeenId is not null)
                        {
                            ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "LastSeenId"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant((long)lastSeenId) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, lastSeenId, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                        }
                    }
                    var orderByColumn = paginationQuery.OrderByColumn;
                    if (orderByColumn != null)
                    {
                        ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "OrderByColumn"), ______useDefaultUrlParameterFormatting ? orderByColumn : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, orderByColumn, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    }
                    var ascending = paginationQuery.Ascending;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "Ascending"), ______useDefaultUrlParameterFormatting ? ascending.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, ascending, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalPages = paginationQuery.TotalPages;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalPages"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalPages) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalPages, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                    var totalCount = paginationQuery.TotalCount;
                    ______queryBuilder.Add(global::Refit.Implementation.GeneratedRequestRunner.BuildQueryKey(______settings, "TotalCount"), ______useDefaultUrlParameterFormatting ? global::Refit.Implementation.GeneratedRequestRunner.FormatInvariant(totalCount) : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, totalCount, ______paginationQueryAttributeProvider5, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)));
                }
                // The URI has the fixed path followed by whatever paging keys were added, or the
                // path alone when paginationQuery is null.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ______queryBuilder.Build(), ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodName, "GetPaginatedGamingKeyFeatures");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/gaming-key-features");
                if (______settings.CaptureMethodArguments)
                {
                    // The captured array holds just the paginationQuery reference, which may be
                    // null.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { paginationQuery });
                }
                // The response is read as a PaginationDto of AdminGamingKeyFeatureDto inside an
                // ApiResponse, with no cancellation available to the caller.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGamingKeyFeatureDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminGamingKeyFeatureDto>>(Client, ______request, ______settings, useApiResponse: true, wrapNullContent: true, cts: global::System.Threading.CancellationToken.None);
            }
        }
    }
}
