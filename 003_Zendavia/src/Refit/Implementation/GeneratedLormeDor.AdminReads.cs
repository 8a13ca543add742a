/*
 * Sends HTTP GET requests for a set of admin read endpoints, one method per endpoint, each
 * returning Refit's ApiResponse wrapper around the expected body type. Each method formats its
 * route arguments to text and splices them into a path template at fixed character ranges. Where a
 * PaginationQuery is taken, its properties are then added as query-string pairs. Each method
 * creates the request, attaches configured options and descriptive properties, and passes it with
 * the shared Client and _settings to GeneratedRequestRunner.SendAsync, returning that task without
 * awaiting it. _settings is read throughout and controls the formatting route, tolerance of
 * unmatched route parameters, URL resolution and argument capture.
 */
#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class GeneratedLormeDor
    {
        private sealed partial class ZendaviaApiClientsIAdminApiClient
            : global::Zendavia.ApiClients.IAdminApiClient
        {
            /// <summary>
            /// Fetches one item addressed by two route values, a kollection set id and an item id.
            /// It is the only method here with more than one route segment, so it builds a span of
            /// segments directly instead of branching on the formatting mode like the
            /// single-segment methods below.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>> GetKollection(
                long kollectionSetId,
                long id)
            {
                // Read once per call and reused for every value in the method, so all segments of
                // one request use the same formatting route. When true, each long goes through
                // FormatInvariant; otherwise FormatUrlParameter is given the settings, an empty
                // attribute provider and the declared type long.
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                // Each entry pairs a (start, end) character range of the template with the text
                // that replaces it; end is one past the closing brace. In the template,
                // "/admins/kollection-sets/" is 24 characters and "{kollectionSetId}" is 17,
                // giving 24 to 41. "/kollections/" adds 13 more, so "{id}" runs from 54 to 58. The
                // entries are listed in template order.
                global::System.ReadOnlySpan<((int, int), string)> _urlSegments =
                [
                    ((24, 41), _urlUsesDefaultFormatting
                        ? global::Refit.GeneratedRequestRunner.FormatInvariant(kollectionSetId, null)
                        : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, kollectionSetId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))),
                    ((54, 58), _urlUsesDefaultFormatting
                        ? global::Refit.GeneratedRequestRunner.FormatInvariant(id, null)
                        : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))),
                ];
                // Splices the formatted segments into the template at their ranges. For example,
                // kollectionSetId 7 and id 42 with invariant formatting give
                // "/admins/kollection-sets/7/kollections/42". The AllowUnmatchedRouteParameters
                // setting is passed through unchanged, and the ranges must stay in step with the
                // template literal if either is edited.
                string _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                    "/admins/kollection-sets/{kollectionSetId}/kollections/{id}",
                    _settings.AllowUnmatchedRouteParameters,
                    _urlSegments);
                // The request is created only after the path is complete. BuildRelativeUri
                // combines the path with the shared Client according to _settings.UrlResolution,
                // so the same path can resolve differently under different settings.
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        _urlPath,
                        _settings.UrlResolution));
                // Every method here passes the same interface type, so options configured for
                // IAdminApiClient apply to all of its requests, not per method.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The method name is stored as a literal string, not derived from the method
                // itself, so renaming the method leaves this value unchanged unless the literal is
                // edited too.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetKollection");
                // Stores the raw template with its placeholders, not the filled path. Code reading
                // this property sees "{kollectionSetId}" and "{id}", not the actual values.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/kollection-sets/{kollectionSetId}/kollections/{id}");
                // Arguments are attached only when the settings ask for it. The longs are boxed
                // into a new object array in declaration order, so readers can match positions to
                // parameters.
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { kollectionSetId, id });
                }

                // The default token can never be cancelled, and the method takes no token
                // parameter, so callers cannot cancel the request through this method.
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                // The first type argument is the ApiResponse wrapper the caller receives and the
                // second is the body type to deserialize. The three boolean flags are the same in
                // every method of this class. The task is returned as is, so any exception appears
                // when the caller awaits it.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Lists the enabled items of a kollection set. It has one route value followed by a
            /// fixed "/enabled" tail that the segment range does not touch.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>> GetEnabledKollections(
                long kollectionSetId)
            {
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                // With a single route value the code branches on the formatting mode. The custom
                // branch formats the value to a string first, while the default branch passes the
                // raw long to a generic overload and leaves the conversion to it.
                if (!_urlUsesDefaultFormatting)
                {
                    // A single (range, text) tuple is wrapped in a one-element ReadOnlySpan
                    // through an in reference to the local, so no array is allocated for the lone
                    // segment.
                    var _urlSegment = ((24, 41), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, kollectionSetId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/kollection-sets/{kollectionSetId}/kollections/enabled",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    // The range 24 to 41 is the same as in GetKollection because both templates
                    // begin with "/admins/kollection-sets/{kollectionSetId}". The text after 41,
                    // "/kollections/enabled", is copied through as is.
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/kollection-sets/{kollectionSetId}/kollections/enabled",
                        _settings.AllowUnmatchedRouteParameters,
                        (24, 41),
                        kollectionSetId);
                }
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        _urlPath,
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetEnabledKollections");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/kollection-sets/{kollectionSetId}/kollections/enabled");
                if (_settings.CaptureMethodArguments)
                {
                    // Only the single route value is captured, boxed into a one-element array.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { kollectionSetId });
                }
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                // Deserializes into a List of item responses. The wrapper and body type arguments
                // must name the same list type or the generic call will not match the interface's
                // return type.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Returns one page of items for a kollection set. It fills the route segment first,
            /// then expands the pagination object into query-string pairs on top of that path.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>> GetKollectionsPaginated(
                long kollectionSetId,
                global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                // The same flag governs both the route segment and every query value below, so the
                // whole request is formatted under one mode.
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                if (!_urlUsesDefaultFormatting)
                {
                    var _urlSegment = ((24, 41), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, kollectionSetId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/kollection-sets/{kollectionSetId}/kollections",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    // Range 24 to 41 again covers "{kollectionSetId}". The template ends there, so
                    // the formatted id finishes the path before the query string is added.
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/kollection-sets/{kollectionSetId}/kollections",
                        _settings.AllowUnmatchedRouteParameters,
                        (24, 41),
                        kollectionSetId);
                }
                // The builder starts from the already filled path and collects pairs in the order
                // they are added. The second constructor argument is false here and in the other
                // paginated method.
                var __queryStringBuilder = new global::Refit.GeneratedQueryStringBuilder(_urlPath, false);
                // A null query adds no pairs, so the request goes to the bare path. The null is
                // still recorded in the captured arguments below when capture is on.
                if (paginationQuery is not null)
                {
                    // One attribute provider, held in a field of this class, is shared by every
                    // query property of this call. The other paginated method uses a separate
                    // field with the suffix 1.
                    var attributeProvider = ______paginationQueryAttributeProvider0;
                    // Underlying type: int
                    {
                        // Int properties are added unconditionally, so PageNumber and PageSize are
                        // sent even when zero. For example, PageNumber 3 under default formatting
                        // yields the value "3" under the key that BuildQueryKey produces from
                        // "PageNumber".
                        global::System.Int32 __paginationQueryPageNumber = paginationQuery.PageNumber;
                        // Each key is built through BuildQueryKey with the settings and the
                        // property name. Two null arguments are passed, so only the settings can
                        // change how the key text comes out.
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "PageNumber", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryPageNumber, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryPageNumber, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        // Same unconditional handling as PageNumber: the value is always added,
                        // and under default formatting it is written as invariant text.
                        global::System.Int32 __paginationQueryPageSize = paginationQuery.PageSize;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "PageSize", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryPageSize, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryPageSize, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: string
                    {
                        // Reference-typed strings are skipped when null. Under default formatting
                        // the string is added as it stands, with no FormatInvariant call, because
                        // it is already text.
                        global::System.String? __paginationQueryLastSeenValue = paginationQuery.LastSeenValue;
                        if (__paginationQueryLastSeenValue != null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenValue", null, null),
                                _urlUsesDefaultFormatting
                                    ? __paginationQueryLastSeenValue
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenValue, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: DateTime?
                    {
                        // Nullable date is added only when it has a value. The default branch
                        // formats the unwrapped DateTime invariantly; the custom branch passes the
                        // nullable itself, which boxes to the underlying DateTime because the null
                        // case was already excluded.
                        global::System.DateTime? __paginationQueryLastSeenDate = paginationQuery.LastSeenDate;
                        if (__paginationQueryLastSeenDate is not null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenDate", null, null),
                                _urlUsesDefaultFormatting
                                    ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryLastSeenDate.Value, null)
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenDate, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: long?
                    {
                        // Same pattern as LastSeenDate for a nullable long: skipped when null,
                        // otherwise the unwrapped value is formatted invariantly, or the nullable
                        // is passed to the custom formatter.
                        global::System.Int64? __paginationQueryLastSeenId = paginationQuery.LastSeenId;
                        if (__paginationQueryLastSeenId is not null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenId", null, null),
                                _urlUsesDefaultFormatting
                                    ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryLastSeenId.Value, null)
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenId, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: string
                    {
                        // Handled like LastSeenValue: omitted when null, otherwise added as raw
                        // text under default formatting.
                        global::System.String? __paginationQueryOrderByColumn = paginationQuery.OrderByColumn;
                        if (__paginationQueryOrderByColumn != null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "OrderByColumn", null, null),
                                _urlUsesDefaultFormatting
                                    ? __paginationQueryOrderByColumn
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryOrderByColumn, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: bool
                    {
                        // The default branch uses bool.ToString(), which yields "True" or "False"
                        // with a capital first letter, not FormatInvariant. The pair is always
                        // added, so a false value is sent rather than left out.
                        global::System.Boolean __paginationQueryAscending = paginationQuery.Ascending;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "Ascending", null, null),
                            _urlUsesDefaultFormatting
                                ? __paginationQueryAscending.ToString()
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryAscending, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        // TotalPages and TotalCount are added on every call whenever the query
                        // object is non-null. A non-null query therefore produces between 5 and 9
                        // pairs: five int or bool values always, plus up to four optional ones.
                        global::System.Int32 __paginationQueryTotalPages = paginationQuery.TotalPages;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "TotalPages", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryTotalPages, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryTotalPages, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        global::System.Int32 __paginationQueryTotalCount = paginationQuery.TotalCount;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "TotalCount", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryTotalCount, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryTotalCount, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                }
                // Build() returns the path with the collected query string appended, and that
                // result replaces _urlPath as the request target. A null query leaves it as the
                // bare path.
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        __queryStringBuilder.Build(),
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetKollectionsPaginated");
                // The recorded template holds neither the route value nor the query string, only
                // the route placeholder.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/kollection-sets/{kollectionSetId}/kollections");
                if (_settings.CaptureMethodArguments)
                {
                    // The pagination object is captured as a single reference rather than
                    // expanded, so readers see the caller's object and not the query pairs built
                    // from it.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { kollectionSetId, paginationQuery });
                }

                var __cancellationToken = default(global::System.Threading.CancellationToken);

                // Deserializes into a PaginationDto of item responses, with the same flags and
                // default token as the other methods.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Lists the games of one kollection. Its template begins "/admins/kollections/", which
            /// is 20 characters, and "{kollectionId}" is 14, so the segment range is 20 to 34.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>> GetKollectionGames(
                long kollectionId)
            {
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                if (!_urlUsesDefaultFormatting)
                {
                    var _urlSegment = ((20, 34), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, kollectionId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/kollections/{kollectionId}/games",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    // The default branch hands the raw long and the same 20 to 34 range to the
                    // generic overload; the "/games" tail after 34 is kept as is.
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/kollections/{kollectionId}/games",
                        _settings.AllowUnmatchedRouteParameters,
                        (20, 34),
                        kollectionId);
                }
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        _urlPath,
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetKollectionGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/kollections/{kollectionId}/games");
                if (_settings.CaptureMethodArguments)
                {
                    // Only kollectionId is captured, since it is the method's sole parameter.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { kollectionId });
                }
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.KollectionSets.AdminKollectionGameDto>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Takes no parameters, so the literal path goes straight to BuildRelativeUri with no
            /// formatting check, segment building or query builder.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>>> GetAll()
            {
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        "/admins/solrelio-skins",
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetAll");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/solrelio-skins");
                if (_settings.CaptureMethodArguments)
                {
                    // Even with no parameters, an empty array is stored when capture is on.
                    // Readers therefore find an array, not a missing property, for argument-less
                    // methods.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] {  });
                }

                // As in the other methods, the uncancellable default token is passed.
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Fetches a single skin by id. The one route segment follows the same two-branch
            /// pattern as the other single-value methods.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>> GetById(
                long id)
            {
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                if (!_urlUsesDefaultFormatting)
                {
                    // "/admins/solrelio-skins/" is 23 characters and "{id}" is 4, so the segment
                    // replaces characters 23 to 27.
                    var _urlSegment = ((23, 27), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/solrelio-skins/{id}",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    // Default branch: the generic overload receives the raw id and the same 23 to
                    // 27 range that the custom branch uses.
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/solrelio-skins/{id}",
                        _settings.AllowUnmatchedRouteParameters,
                        (23, 27),
                        id);
                }
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        _urlPath,
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetById");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/solrelio-skins/{id}");
                if (_settings.CaptureMethodArguments)
                {
                    // The id is boxed into a one-element array in the same position it holds in
                    // the parameter list.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { id });
                }
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>, global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Returns one page of builds for a product. It combines a single route value with the
            /// same nine-property query expansion used by GetKollectionsPaginated, so the two
            /// blocks must be kept in step if PaginationQuery's properties change.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>>> GetAllBuildsForProduct(
                long productId,
                global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                if (!_urlUsesDefaultFormatting)
                {
                    // "/admins/product-builds/" is 23 characters and "{productId}" is 11, so the
                    // segment covers characters 23 to 34 and ends the template.
                    var _urlSegment = ((23, 34), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, productId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/product-builds/{productId}",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/product-builds/{productId}",
                        _settings.AllowUnmatchedRouteParameters,
                        (23, 34),
                        productId);
                }
                // Query building starts from the filled path, so a productId of 5 with invariant
                // formatting starts from "/admins/product-builds/5" before any pairs are added.
                var __queryStringBuilder = new global::Refit.GeneratedQueryStringBuilder(_urlPath, false);
                if (paginationQuery is not null)
                {
                    // Uses the separate provider field with suffix 1. Both fields are passed with
                    // typeof(PaginationQuery) as the declared type for every query value.
                    var attributeProvider = ______paginationQueryAttributeProvider1;
                    // Underlying type: int
                    {
                        // PageNumber is always added first, so when the query is non-null it is
                        // the first pair, ahead of PageSize and the optional values.
                        global::System.Int32 __paginationQueryPageNumber = paginationQuery.PageNumber;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "PageNumber", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryPageNumber, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryPageNumber, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        global::System.Int32 __paginationQueryPageSize = paginationQuery.PageSize;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "PageSize", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryPageSize, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryPageSize, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: string
                    {
                        // A null LastSeenValue adds nothing; keys are never sent with empty
                        // placeholders for missing optional values.
                        global::System.String? __paginationQueryLastSeenValue = paginationQuery.LastSeenValue;
                        if (__paginationQueryLastSeenValue != null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenValue", null, null),
                                _urlUsesDefaultFormatting
                                    ? __paginationQueryLastSeenValue
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenValue, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: DateTime?
                    {
                        global::System.DateTime? __paginationQueryLastSeenDate = paginationQuery.LastSeenDate;
                        if (__paginationQueryLastSeenDate is not null)
                        {
                            // The date is formatted from its unwrapped value under default
                            // formatting, giving culture-independent text instead of the current
                            // culture's date format.
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenDate", null, null),
                                _urlUsesDefaultFormatting
                                    ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryLastSeenDate.Value, null)
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenDate, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: long?
                    {
                        global::System.Int64? __paginationQueryLastSeenId = paginationQuery.LastSeenId;
                        if (__paginationQueryLastSeenId is not null)
                        {
                            // A null LastSeenId is skipped entirely. When set, for example to 120,
                            // the invariant text "120" is added under the LastSeenId key.
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "LastSeenId", null, null),
                                _urlUsesDefaultFormatting
                                    ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryLastSeenId.Value, null)
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryLastSeenId, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: string
                    {
                        global::System.String? __paginationQueryOrderByColumn = paginationQuery.OrderByColumn;
                        if (__paginationQueryOrderByColumn != null)
                        {
                            __queryStringBuilder.Add(
                                global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "OrderByColumn", null, null),
                                _urlUsesDefaultFormatting
                                    ? __paginationQueryOrderByColumn
                                    : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryOrderByColumn, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                                false);
                        }
                    }
                    // Underlying type: bool
                    {
                        global::System.Boolean __paginationQueryAscending = paginationQuery.Ascending;
                        // Written as "True" or "False" under default formatting, the same as in
                        // the other paginated method.
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "Ascending", null, null),
                            _urlUsesDefaultFormatting
                                ? __paginationQueryAscending.ToString()
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryAscending, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        global::System.Int32 __paginationQueryTotalPages = paginationQuery.TotalPages;
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "TotalPages", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryTotalPages, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryTotalPages, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                    // Underlying type: int
                    {
                        global::System.Int32 __paginationQueryTotalCount = paginationQuery.TotalCount;
                        // TotalCount is the last pair added, so it closes the query string
                        // whenever the query object is non-null.
                        __queryStringBuilder.Add(
                            global::Refit.GeneratedRequestRunner.BuildQueryKey(_settings, "TotalCount", null, null),
                            _urlUsesDefaultFormatting
                                ? global::Refit.GeneratedRequestRunner.FormatInvariant(__paginationQueryTotalCount, null)
                                : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, __paginationQueryTotalCount, attributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)),
                            false);
                    }
                }
                // The built path with its query string becomes the request target. Without a query
                // object it equals the path from the route step alone.
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        __queryStringBuilder.Build(),
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetAllBuildsForProduct");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/product-builds/{productId}");
                if (_settings.CaptureMethodArguments)
                {
                    // productId and the whole query object are captured in parameter order; a null
                    // query is captured as null.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { productId, paginationQuery });
                }

                var __cancellationToken = default(global::System.Threading.CancellationToken);

                // Deserializes into a PaginationDto of product build entries, using the same flag
                // values as every other call in this class.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Fetches upload details for one product build. "/admins/product-builds/" and
            /// "/admins/solrelio-skins/" are both 23 characters, so this template's "{id}" uses the
            /// same 23 to 27 range as GetById. The "/upload" tail that follows is copied unchanged.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildUploadDto>> GetProductBuildUploadInfo(
                long id)
            {
                bool _urlUsesDefaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string _urlPath;
                if (!_urlUsesDefaultFormatting)
                {
                    var _urlSegment = ((23, 27), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath(
                        "/admins/product-builds/{id}/upload",
                        _settings.AllowUnmatchedRouteParameters,
                        new global::System.ReadOnlySpan<((int, int), string)>(in _urlSegment));
                }
                else
                {
                    // Default branch with the raw id; with id 9, the path becomes
                    // "/admins/product-builds/9/upload".
                    _urlPath = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>(
                        "/admins/product-builds/{id}/upload",
                        _settings.AllowUnmatchedRouteParameters,
                        (23, 27),
                        id);
                }
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        _urlPath,
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetProductBuildUploadInfo");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/product-builds/{id}/upload");
                if (_settings.CaptureMethodArguments)
                {
                    // Only the id is captured, boxed into a one-element array.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] { id });
                }
                var __cancellationToken = default(global::System.Threading.CancellationToken);

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildUploadDto>, global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildUploadDto>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }

            /// <summary>
            /// Takes no parameters and requests a fixed path, like GetAll, with no formatting
            /// branch or query builder.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>>> GetAdminGameFilters()
            {
                var __request = new global::System.Net.Http.HttpRequestMessage(
                    new global::System.Net.Http.HttpMethod("GET"),
                    global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                        Client,
                        "/admins/admin-game-filters",
                        _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.MethodName,
                    "GetAdminGameFilters");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(
                    __request,
                    global::Refit.HttpRequestMessageOptions.RelativePathTemplate,
                    "/admins/admin-game-filters");
                if (_settings.CaptureMethodArguments)
                {
                    // An empty argument array is stored when capture is on, matching GetAll.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object?[]>(
                        __request,
                        global::Refit.HttpRequestMessageOptions.MethodArguments,
                        new object?[] {  });
                }

                var __cancellationToken = default(global::System.Threading.CancellationToken);

                // Deserializes into a List of filter entries and returns the task directly, with
                // the default uncancellable token.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>>(
                    Client,
                    __request,
                    _settings,
                    true,
                    true,
                    false,
                    __cancellationToken);
            }
        }
    }
}
#pragma warning restore
