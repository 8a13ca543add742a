/*
 * Turns calls on the admin API client interface into HTTP requests and returns each reply as a
 * Refit ApiResponse. Every method follows the same path. It reads the shared _settings, builds a
 * relative URL from a fixed route, and fills that route either with query parameters taken from a
 * query object or with a route value. It then creates an HttpRequestMessage, attaches the
 * configured options, the method name, the route template and, if enabled, the call's arguments,
 * and passes it to GeneratedRequestRunner.SendAsync together with Client. The GET methods send no
 * body and never buffer the response, while the POST methods serialize a body and take buffering
 * from the settings. ______FormatEnumValue turns the ReframeQueueState value of GetReframeRenders
 * into text.
 */
#nullable enable

#pragma warning disable
namespace Refit.Implementation {
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using global::Zendavia.Shared.Contracts.Requests.EventsGames;
    using global::Zendavia.Shared.Contracts.Requests.Reports;
    using global::Zendavia.Shared.Contracts.Requests.Requirements;
    using global::Zendavia.Shared.Contracts.Requests.Rewards;
    using global::Zendavia.Shared.Dtos.Emails;
    using global::Zendavia.Shared.Dtos.v1;
    using global::Zendavia.Shared.Dtos.v1.Admins;
    using global::Zendavia.Shared.Dtos.v1.Admins.Auth;
    using global::Zendavia.Shared.Dtos.v1.Admins.EventsGames;
    using global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
    using global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets;
    using global::Zendavia.Shared.Dtos.v1.Admins.Products;
    using global::Zendavia.Shared.Dtos.v1.Admins.Reframe;
    using global::Zendavia.Shared.Dtos.v1.Admins.Reports;
    using global::Zendavia.Shared.Dtos.v1.Admins.Requirements;
    using global::Zendavia.Shared.Dtos.v1.Admins.Skabelon;
    using global::Zendavia.Shared.Dtos.v1.Admins.Sweepstakes;
    using global::Zendavia.Shared.Dtos.v1.Admins.System;
    using global::Zendavia.Shared.Dtos.v1.Gaming;
    using global::Zendavia.Shared.Dtos.v1.Gaming.Referrals;
    using global::Zendavia.Shared.Dtos.v1.Promotions;
    using global::Zendavia.Shared.Dtos.v1.Promotions.MythicalBanner;
    using global::Zendavia.Shared.Dtos.v1.Promotions.Rakeback;
    using global::Zendavia.Shared.Dtos.v1.Rewards;
    using global::Zendavia.Shared.Dtos.v1.Staff;
    using global::Zendavia.Shared.Dtos.v1.Styles;
    using global::Zendavia.Shared.Enums;
    using global::System.Collections.Generic;
    using global::System.Threading;
    using global::Zendavia.ApiClients;

    internal static partial class GeneratedLormeDor
    {
        private sealed partial class ZendaviaApiClientsIAdminApiClient : global::Zendavia.ApiClients.IAdminApiClient
        {
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.SolrelioStatisticsDto>> GetSolrelioStatistics()
            {
                // This GET has no parameters, so the route is a constant and needs no query
                // builder and no check of the formatting mode, unlike the paged methods below.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                // Reads _settings once into a local, so URL building, request options and the send
                // within this call all use the same settings object.
                var ___settings = _settings;
                var ___path = "/admins/solrelio-statistics";
                // The path goes in together with Client and the UrlResolution setting, so the rule
                // for joining it to the client's address comes from the settings and is not fixed
                // in this method.
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___path, ___settings.UrlResolution);
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                // Options configured in the settings for IAdminApiClient are attached before the
                // per-method properties that follow.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // Stores the literal method name on the request, so code that later inspects the
                // message can tell which interface call produced it.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetSolrelioStatistics");
                // Stores the route template rather than the built URL; for this method the two are
                // identical because there is no route value or query.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/solrelio-statistics");
                // The argument array is attached only when CaptureMethodArguments is on; with no
                // parameters an empty array is stored, so the property still exists with zero
                // entries.
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[0]);
                }
                // The first type argument is the ApiResponse returned to the caller and the second
                // is the DTO carried inside it; bufferResponse is false, and the interface takes
                // no token, so the request cannot be cancelled through this method.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.SolrelioStatisticsDto>, global::Zendavia.Shared.Dtos.v1.Admins.SolrelioStatisticsDto>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>> GetProspectiveGames(global::Zendavia.Shared.Dtos.v1.PaginationQuery? paginationQuery)
            {
                // GET that turns a PaginationQuery into query parameters; a null query object adds
                // none and leaves only the route in the builder.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                var ___settings = _settings;
                // Decided once per call; when true, values are formatted inline (FormatInvariant
                // for ints, longs and dates, strings as they are, ToString for the bool), and when
                // false each value goes through FormatUrlParameter with the settings and the
                // attribute provider.
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                // The builder starts from the fixed route, each Add call below appends one
                // parameter, and Build is called only after the last Add.
                var ___generatedPath = new global::Refit.GeneratedQueryStringBuilder("/admins/prospective-external-products", false);
                global::System.Net.Http.HttpRequestMessage ___httpRequestMessage;
                // When paginationQuery is null, every Add below is skipped.
                if (paginationQuery is not null)
                {
                    // PageNumber is an int with no null check, so it is sent on every non-null
                    // query, even when it is 0. For example, PageNumber 2, PageSize 20, Ascending
                    // false, TotalPages 0, TotalCount 0 with every nullable field null adds five
                    // keys in this order: PageNumber, PageSize, Ascending, TotalPages, TotalCount.
                    var ___queryValue0 = paginationQuery.PageNumber;
                    // The key goes through BuildQueryKey with the settings, while the value's form
                    // depends on the mode chosen above.
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PageNumber", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue0, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue1 = paginationQuery.PageSize;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PageSize", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue1, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue1, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    // LastSeenValue is optional: a null value adds no key at all, and a non-null
                    // one is passed unchanged in the default mode.
                    var ___queryValue2 = paginationQuery.LastSeenValue;
                    if (___queryValue2 is not null)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenValue", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue2 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue2, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    // For the nullable date, the default branch formats the unwrapped Value, while
                    // the other branch passes the nullable itself to FormatUrlParameter.
                    var ___queryValue3 = paginationQuery.LastSeenDate;
                    if (___queryValue3.HasValue)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenDate", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(___queryValue3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue3, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    // LastSeenId follows the same nullable pattern as LastSeenDate, formatted as a
                    // long.
                    var ___queryValue4 = paginationQuery.LastSeenId;
                    if (___queryValue4.HasValue)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenId", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(___queryValue4.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue4, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    // OrderByColumn is optional in the same way as LastSeenValue and is omitted
                    // when null.
                    var ___queryValue5 = paginationQuery.OrderByColumn;
                    if (___queryValue5 is not null)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "OrderByColumn", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue5 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue5, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ___queryValue6 = paginationQuery.Ascending;
                    // In the default mode the bool uses ToString, which yields "True" or "False"
                    // with a capital first letter rather than going through FormatInvariant.
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Ascending", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue6.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue6, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    // TotalPages and TotalCount are ints and are always sent as request
                    // parameters, just like PageNumber and PageSize.
                    var ___queryValue7 = paginationQuery.TotalPages;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "TotalPages", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue7, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue8 = paginationQuery.TotalCount;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "TotalCount", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue8, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue8, ______paginationQueryAttributeProvider8, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                // Build turns the route and the collected parameters into the path; it must come
                // after every Add, since parameters added later would not reach this URL.
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___generatedPath.Build(), ___settings.UrlResolution);
                ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // Every send in this file tags the request with its method name and route template
                // in this same way.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetProspectiveGames");
                // The template stored here is the bare route without any query string, even when
                // parameters were added.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-products");
                if (___settings.CaptureMethodArguments)
                {
                    // Captures the query object itself, which may be null, and not the formatted
                    // strings.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{paginationQuery});
                }
                // The caller receives an ApiResponse wrapping a PaginationDto of
                // AdminProspectiveExternalProductDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>> SearchProspectiveGames(string? search)
            {
                // GET with one optional search string, which becomes a single query parameter.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___generatedPath = new global::Refit.GeneratedQueryStringBuilder("/admins/prospective-external-products/search", false);
                // Only a null search is left out; an empty string is not null and is still added.
                if (search is not null)
                {
                    // Unlike the paged methods, the literal key "search" goes to AddPreEscapedKey
                    // directly and is not run through BuildQueryKey with the settings.
                    ___generatedPath.AddPreEscapedKey("search", ___usesDefaultUrlParameterFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, search, ______searchAttributeProvider, typeof(string)), false);
                }
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___generatedPath.Build(), ___settings.UrlResolution);
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SearchProspectiveGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-products/search");
                if (___settings.CaptureMethodArguments)
                {
                    // When search is null, the captured array holds a single null entry.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{search});
                }
                // The result is deserialized as a List of AdminProspectiveExternalProductDto, not
                // as a PaginationDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProductDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>> GetProspectiveProviderGames(global::Zendavia.Shared.Dtos.v1.PaginationQuery? paginationQuery)
            {
                // Same steps as GetProspectiveGames, but with the provider-products route,
                // ______paginationQueryAttributeProvider9 and a PaginationDto of
                // AdminProspectiveExternalProviderProductDto.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___generatedPath = new global::Refit.GeneratedQueryStringBuilder("/admins/prospective-external-provider-products", false);
                global::System.Net.Http.HttpRequestMessage ___httpRequestMessage;
                // A null paginationQuery again sends only the route, with no parameters.
                if (paginationQuery is not null)
                {
                    // PageNumber, PageSize, Ascending, TotalPages and TotalCount are sent
                    // unconditionally; the LastSeen fields and OrderByColumn are sent only when
                    // present.
                    var ___queryValue0 = paginationQuery.PageNumber;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PageNumber", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue0, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue0, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue1 = paginationQuery.PageSize;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PageSize", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue1, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue1, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue2 = paginationQuery.LastSeenValue;
                    if (___queryValue2 is not null)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenValue", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue2 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue2, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ___queryValue3 = paginationQuery.LastSeenDate;
                    if (___queryValue3.HasValue)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenDate", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(___queryValue3.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue3, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ___queryValue4 = paginationQuery.LastSeenId;
                    if (___queryValue4.HasValue)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LastSeenId", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(___queryValue4.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue4, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ___queryValue5 = paginationQuery.OrderByColumn;
                    if (___queryValue5 is not null)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "OrderByColumn", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue5 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue5, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    var ___queryValue6 = paginationQuery.Ascending;
                    // Same capitalized bool text as in GetProspectiveGames when the default
                    // formatting is in use.
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Ascending", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue6.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue6, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue7 = paginationQuery.TotalPages;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "TotalPages", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue7, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue7, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ___queryValue8 = paginationQuery.TotalCount;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "TotalCount", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue8, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue8, ______paginationQueryAttributeProvider9, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                // The query string is complete before the URL is built.
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___generatedPath.Build(), ___settings.UrlResolution);
                ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetProspectiveProviderGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-provider-products");
                if (___settings.CaptureMethodArguments)
                {
                    // Captures the query object, which may be null, as the single argument.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{paginationQuery});
                }
                // Caller receives an ApiResponse around a PaginationDto of
                // AdminProspectiveExternalProviderProductDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>> SearchProspectiveProviderGames(string? search)
            {
                // This method copies SearchProspectiveGames for the provider-products search route
                // and uses ______searchAttributeProvider0 in the non-default branch.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___generatedPath = new global::Refit.GeneratedQueryStringBuilder("/admins/prospective-external-provider-products/search", false);
                // A null search sends only the route; any other string, including an empty one,
                // adds the key.
                if (search is not null)
                {
                    // The key is passed as a literal to AddPreEscapedKey, without BuildQueryKey.
                    ___generatedPath.AddPreEscapedKey("search", ___usesDefaultUrlParameterFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, search, ______searchAttributeProvider0, typeof(string)), false);
                }
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___generatedPath.Build(), ___settings.UrlResolution);
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SearchProspectiveProviderGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-provider-products/search");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{search});
                }
                // Results come back as a List of AdminProspectiveExternalProviderProductDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminProspectiveExternalProviderProductDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }

            /// <summary>
            /// Maps each of the five named ReframeQueueState members to its own name. Any other
            /// value, such as a number cast to the enum that matches no member, falls to ToString,
            /// which for such a value gives its number: (ReframeQueueState)42 becomes "42". In this
            /// file only GetReframeRenders calls it, and only when the default formatting is in
            /// use.
            /// </summary>
            private static string ______FormatEnumValue(global::Zendavia.Shared.Enums.ReframeQueueState value) => value switch
            {
                global::Zendavia.Shared.Enums.ReframeQueueState.Pending => "Pending",
                global::Zendavia.Shared.Enums.ReframeQueueState.Approved => "Approved",
                global::Zendavia.Shared.Enums.ReframeQueueState.Rejected => "Rejected",
                global::Zendavia.Shared.Enums.ReframeQueueState.Pulled => "Pulled",
                global::Zendavia.Shared.Enums.ReframeQueueState.Held => "Held",
                _ => value.ToString()
            };
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.AdminReframeRenderDto>>> GetReframeRenders(global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeQueueQuery? query)
            {
                // GET that builds its query from a ReframeQueueQuery: State, Page and PageSize are
                // sent on every non-null query, and Hold only when it is not null.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Get;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___generatedPath = new global::Refit.GeneratedQueryStringBuilder("/admins/reframe/renders", false);
                global::System.Net.Http.HttpRequestMessage ___httpRequestMessage;
                // A null query adds no parameters, so the bare renders route is requested.
                if (query is not null)
                {
                    // State has no null check, so it is sent on every non-null query.
                    var ___queryValue0 = query.State;
                    // In the default mode the enum text comes from ______FormatEnumValue, so
                    // Rejected is sent as "Rejected"; otherwise FormatUrlParameter decides its
                    // form.
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "State", null, null), ___usesDefaultUrlParameterFormatting ? ______FormatEnumValue(___queryValue0) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue0, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeQueueQuery)), false);
                    var ___queryValue1 = query.Hold;
                    // Hold is optional and adds no key when null.
                    if (___queryValue1 is not null)
                    {
                        ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Hold", null, null), ___usesDefaultUrlParameterFormatting ? ___queryValue1 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue1, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeQueueQuery)), false);
                    }
                    // The key is "Page" here, not "PageNumber" as in PaginationQuery, because each
                    // key is the property name of its own query type.
                    var ___queryValue2 = query.Page;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Page", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue2, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue2, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeQueueQuery)), false);
                    var ___queryValue3 = query.PageSize;
                    ___generatedPath.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PageSize", null, null), ___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(___queryValue3, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, ___queryValue3, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeQueueQuery)), false);
                }
                // Build runs after the last Add so all four possible parameters are included.
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___generatedPath.Build(), ___settings.UrlResolution);
                ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetReframeRenders");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/renders");
                if (___settings.CaptureMethodArguments)
                {
                    // Stores the ReframeQueueQuery object, which may be null, as the only captured
                    // argument.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{query});
                }
                // Caller receives an ApiResponse around a PaginationDto of AdminReframeRenderDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.AdminReframeRenderDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.AdminReframeRenderDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    bufferResponse: false,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>> CreateKollectionSet(global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetRequest request)
            {
                // POST with a fixed route whose body is the serialized request object.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Post;
                var ___settings = _settings;
                var ___path = "/admins/kollection-sets";
                var ___url = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___path, ___settings.UrlResolution);
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, ___url);
                // The body is serialized with the default method; the last argument is the inverse
                // of the Buffered setting, so when Buffered is false it receives true.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(___settings, request, global::Refit.BodySerializationMethod.Default, !___settings.Buffered);
                // Has to come after body creation because it takes the content just created and
                // replaces it; this method asks for RequestCompression.None at the Optimal level.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___httpRequestMessage.Content, ___settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                // Configured options are attached after the content is set.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKollectionSet");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets");
                if (___settings.CaptureMethodArguments)
                {
                    // Captures the request object as the single argument.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{request});
                }
                // Here bufferResponse comes from settings.Buffered, while every GET in this file
                // passes false.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    ___settings.Buffered,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>> CreateKollection(long kollectionSetId, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionRequest request)
            {
                // POST that places kollectionSetId in the route and sends the request object as
                // the body.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Post;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                // The route is built in one of two ways. In the default mode the long goes to
                // BuildRequestPath<long> directly; otherwise it is first turned into text by
                // FormatUrlParameter with an empty attribute provider and passed in a one-element
                // collection. In both cases the pair (24, 41) matches "{kollectionSetId}" in the
                // template: "/admins/kollection-sets/" is 24 characters, the placeholder is 17, so
                // 41 is one past the closing brace.
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, !___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{kollectionSetId}/kollections", ___settings.AllowUnmatchedRouteParameters, [((24, 41), global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, kollectionSetId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]) : global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{kollectionSetId}/kollections", ___settings.AllowUnmatchedRouteParameters, (24, 41), kollectionSetId), ___settings.UrlResolution));
                // The body is created only after the URL is built and the message exists, since it
                // is assigned onto that message.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(___settings, request, global::Refit.BodySerializationMethod.Default, !___settings.Buffered);
                // Replaces the content just created, using the same compression arguments as
                // CreateKollectionSet.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___httpRequestMessage.Content, ___settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKollection");
                // The stored template keeps the "{kollectionSetId}" placeholder, not the
                // substituted value.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{kollectionSetId}/kollections");
                if (___settings.CaptureMethodArguments)
                {
                    // The captured arguments follow the parameter order: kollectionSetId first,
                    // then request.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{kollectionSetId, request});
                }
                // As with the other POSTs, response buffering follows settings.Buffered.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    ___settings.Buffered,
                    CancellationToken.None);
            }
    
            /// <inheritdoc />
            public Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>> CreateKollectionGames(long kollectionId, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.CreateKollectionGameDto> games)
            {
                // POST that places kollectionId in the route and sends the whole list of games as
                // the body.
                var ___httpMethod = global::System.Net.Http.HttpMethod.Post;
                var ___settings = _settings;
                var ___usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                // The pair (20, 34) matches "{kollectionId}": "/admins/kollections/" is 20
                // characters and the placeholder is 14, so 34 is one past its closing brace. The
                // pair is tied to the template text, so editing the template shifts it.
                var ___httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(___httpMethod, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, !___usesDefaultUrlParameterFormatting ? global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollections/{kollectionId}/games", ___settings.AllowUnmatchedRouteParameters, [((20, 34), global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, kollectionId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]) : global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollections/{kollectionId}/games", ___settings.AllowUnmatchedRouteParameters, (20, 34), kollectionId), ___settings.UrlResolution));
                // The list itself is serialized as the body; nothing here checks for a null or
                // empty list before passing it on.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(___settings, games, global::Refit.BodySerializationMethod.Default, !___settings.Buffered);
                // Wraps the list content just created, with the same compression arguments as the
                // other POSTs.
                ___httpRequestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___httpRequestMessage.Content, ___settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___httpRequestMessage, ___settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKollectionGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollections/{kollectionId}/games");
                if (___settings.CaptureMethodArguments)
                {
                    // Captures the id and the list in parameter order.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{kollectionId, games});
                }
                // Caller receives an ApiResponse around a List of AdminKollectionGameDto, with
                // buffering taken from the settings.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>(
                    Client,
                    ___httpRequestMessage,
                    ___settings,
                    logRequestBody: true,
                    logErrors: true,
                    ___settings.Buffered,
                    CancellationToken.None);
            }
    
        }
    }
}
#pragma warning restore
