/*
 * Sends the HTTP calls behind Zendavia.ApiClients.IGameApiClient: a paged, filtered GET of GeForce
 * NOW games, a GET of recently played games for an organization, an update of recently played
 * visibility that carries a body, six POST toggles on one game, and one call handed off to
 * _requestBuilder. Every method except the last copies its arguments into an object array and runs
 * a local ______body function. That function reads _settings once and uses GeneratedRequestRunner
 * to turn the route template and any query values into a relative URI. It then tags the
 * HttpRequestMessage with the method name, the path template and, when configured, the arguments,
 * and sends it through Client. The methods share _settings, Client, the attribute providers and
 * enum formatting helpers, and for the last method _requestBuilder and ______typeParameters. None
 * of these methods assigns to any of them.
 */
#pragma warning disable
#nullable disable

namespace Refit.Implementation
{
    internal static partial class GeneratedLormeDor {
        private sealed partial class ZendaviaApiClientsIGameApiClient : global::Zendavia.ApiClients.IGameApiClient
        {
            /// <summary>
            /// Builds GET /games/GeForceNOW with a query string made from the values on pagination
            /// and query, and returns the typed ApiResponse task from SendAsync. Either argument
            /// may be null: a null object adds none of its keys, so GetGeForceNowGames(null, null)
            /// requests the bare path.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>>> GetGeForceNowGames(global::Zendavia.Shared.Dtos.v1.PaginationQuery pagination, global::Zendavia.Shared.Dtos.v1.GameQuery query)
            {
                // The array holds the arguments in declaration order. It is captured by ______body
                // and attached to the request only when CaptureMethodArguments is set.
                var ______arguments = new object[] { pagination, query };
                // ______body returns object, so this cast works only while SendAsync returns
                // exactly a Task of ApiResponse<PaginationDto<GeForceNOWGameDto>>. Any other task
                // type would throw InvalidCastException here.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>>>)______body());

                object ______body()
                {
                    // Reading _settings into a local once means every formatting choice and the
                    // final send in this call use the same settings object.
                    var ______querySettings = _settings;
                    // This flag decides, value by value, between the default path and
                    // FormatUrlParameter. The default path uses FormatInvariant, ToString or the
                    // value as is. FormatUrlParameter receives the settings, the value, an
                    // attribute provider and the declaring DTO type.
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    // The builder starts from a fixed path with no route placeholders. Each Add
                    // below appends one key and value, and Build at the request step yields the
                    // path plus query.
                    var ______queryKeyBuilder = new GeneratedQueryStringBuilder(@"/games/GeForceNOW", false);
                    // Once pagination is non-null, PageNumber, PageSize, Ascending, TotalPages and
                    // TotalCount are added on every call, even when they hold default values.
                    // LastSeenValue, LastSeenDate, LastSeenId and OrderByColumn are added only
                    // when set. For example, PageNumber 2 and PageSize 20 with nothing else set
                    // still send TotalPages and TotalCount as 0, along with Ascending.
                    if (pagination != null)
                    {
                        var ______value = pagination.PageNumber;
                        // On the default path the int becomes text through FormatInvariant<int>.
                        // Otherwise FormatUrlParameter gets ______paginationAttributeProvider0,
                        // the provider used for every PaginationQuery property.
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"PageNumber"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<int>(______value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        var ______value0 = pagination.PageSize;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"PageSize"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<int>(______value0) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value0, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        var ______value1 = pagination.LastSeenValue;
                        // Reference values are tested for null before adding. On the default path
                        // the value is handed to Add as it stands, with no formatting call.
                        if (______value1 != null)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"LastSeenValue"), ______useDefaultUrlParameters ? ______value1 : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value1, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        }
                        var ______value2 = pagination.LastSeenDate;
                        // Nullable values are added only when HasValue is true. The default path
                        // formats .Value as a DateTime, while FormatUrlParameter receives the
                        // nullable value itself.
                        if (______value2.HasValue)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"LastSeenDate"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(______value2.Value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value2, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        }
                        var ______value3 = pagination.LastSeenId;
                        // LastSeenId follows the same HasValue rule, formatted as a long on the
                        // default path.
                        if (______value3.HasValue)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"LastSeenId"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<long>(______value3.Value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value3, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        }
                        var ______value4 = pagination.OrderByColumn;
                        // OrderByColumn is skipped when null; an empty string is not null and is
                        // still added.
                        if (______value4 != null)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"OrderByColumn"), ______useDefaultUrlParameters ? ______value4 : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value4, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        }
                        var ______value5 = pagination.Ascending;
                        // Ascending has no null check, and on the default path it uses its own
                        // ToString rather than FormatInvariant, so its text is whatever that
                        // ToString returns.
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Ascending"), ______useDefaultUrlParameters ? ______value5.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value5, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        var ______value6 = pagination.TotalPages;
                        // TotalPages and TotalCount are sent back on every paged request, carrying
                        // whatever the caller's PaginationQuery holds.
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"TotalPages"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<int>(______value6) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value6, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                        var ______value7 = pagination.TotalCount;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"TotalCount"), ______useDefaultUrlParameters ? GeneratedRequestRunner.FormatInvariant<int>(______value7) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value7, ______paginationAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    // GameQuery values pass ______queryAttributeProvider1 and typeof(GameQuery)
                    // instead of the pagination provider, so FormatUrlParameter is told which DTO
                    // each value came from.
                    if (query != null)
                    {
                        var ______value8 = query.Search;
                        // Search and FilterType are added only when not null; an empty string
                        // still produces a key.
                        if (______value8 != null)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Search"), ______useDefaultUrlParameters ? ______value8 : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value8, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        }
                        var ______value9 = query.FilterType;
                        if (______value9 != null)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"FilterType"), ______useDefaultUrlParameters ? ______value9 : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value9, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        }
                        var ______value10 = query.SourceFilter;
                        if (______value10.HasValue)
                        {
                            // Each nullable enum filter is added only when HasValue is true. On
                            // the default path each property calls its own helper:
                            // ______FormatEnumValue, ______FormatEnumValue0 or
                            // ______FormatEnumValue1.
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"SourceFilter"), ______useDefaultUrlParameters ? ______FormatEnumValue(______value10.Value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value10, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        }
                        var ______value11 = query.StoreTypeFilter;
                        if (______value11.HasValue)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"StoreTypeFilter"), ______useDefaultUrlParameters ? ______FormatEnumValue0(______value11.Value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value11, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        }
                        var ______value12 = query.PlatformType;
                        if (______value12.HasValue)
                        {
                            ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"PlatformType"), ______useDefaultUrlParameters ? ______FormatEnumValue1(______value12.Value) : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value12, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        }
                        var ______value13 = query.Genres;
                        // The Genres key is built before the null check because both collection
                        // branches use it. When Genres is null, no Genres key is written at all.
                        var ______queryName = GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Genres");
                        if (______value13 != null)
                        {
                            // On the default path the collection is opened with the configured
                            // CollectionFormat. Each long is then added through
                            // FormatInvariant<long>, and EndCollection closes it on the same
                            // builder.
                            if (______useDefaultUrlParameters)
                            {
                                ______queryKeyBuilder.BeginCollection(______queryName, ______querySettings.CollectionFormat, false);
                                // Items are added in array order; duplicate ids are not removed
                                // here.
                                foreach (var ______item in ______value13)
                                {
                                    ______queryKeyBuilder.AddCollectionValue(GeneratedRequestRunner.FormatInvariant<long>(______item));
                                }
                                ______queryKeyBuilder.EndCollection();
                            }
                            else
                            {
                                // The builder is passed by ref, so whatever the helper appends
                                // lands in this same builder. The tuple supplies the property type
                                // long[], the GameQuery provider and the declaring type.
                                GeneratedRequestRunner.AddFormattedCollectionProperty(ref ______queryKeyBuilder, ______querySettings, ______value13, ______queryName, ______querySettings.CollectionFormat, false, (typeof(long[]), ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)));
                            }
                        }
                        var ______value14 = query.Wishlisted;
                        // Wishlisted, Hidden, IncludeHidden, Favorite and HasMods have no null or
                        // HasValue check, so all five keys go out whenever query is non-null. They
                        // use ToString on the default path.
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Wishlisted"), ______useDefaultUrlParameters ? ______value14.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value14, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        var ______value15 = query.Hidden;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Hidden"), ______useDefaultUrlParameters ? ______value15.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value15, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        var ______value16 = query.IncludeHidden;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"IncludeHidden"), ______useDefaultUrlParameters ? ______value16.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value16, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        var ______value17 = query.Favorite;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"Favorite"), ______useDefaultUrlParameters ? ______value17.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value17, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                        var ______value18 = query.HasMods;
                        ______queryKeyBuilder.Add(GeneratedRequestRunner.BuildQueryKey(______querySettings, @"HasMods"), ______useDefaultUrlParameters ? ______value18.ToString() : GeneratedRequestRunner.FormatUrlParameter(______querySettings, ______value18, ______queryAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.GameQuery)), false);
                    }
                    // Build joins the path and the collected query. BuildRelativeUri combines that
                    // with Client and the configured UrlResolution, and the verb is a fixed GET.
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ______queryKeyBuilder.Build(), ______querySettings.UrlResolution));
                    // Options from the settings are added first. The request is then tagged with
                    // the interface method name and its unexpanded path template, which anything
                    // handling this HttpRequestMessage can read.
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"GetGeForceNowGames");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/GeForceNOW");
                    // The array holds the caller's object references, so the attached pagination
                    // and query are the same instances the caller passed, not copies.
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    // SendAsync gets the response type and its content type
                    // PaginationDto<GeForceNOWGameDto>, together with the request and the same
                    // settings snapshot. CancellationToken.None means the call cannot be cancelled
                    // through this method.
                    return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW.GeForceNOWGameDto>>(Client, ______request, ______querySettings, true, true, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// Sends GET /games/recent/{organizationId} with the id as the only route value and no
            /// query or body. The result is a single EntitlementGameDto wrapped in ApiResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>> GetRecentlyPlayed(long organizationId)
            {
                var ______arguments = new object[] { organizationId };
                // The cast expects ______body to return a Task of ApiResponse<EntitlementGameDto>,
                // matching the type arguments given to SendAsync below.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>>)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    // (14, 30) is the span of {organizationId} in the template: "/games/recent/"
                    // is 14 characters, and the 16-character placeholder ends at 30. For
                    // organizationId 42, that span is replaced to give /games/recent/42. Otherwise
                    // the id is first formatted by FormatUrlParameter with an empty attribute
                    // provider and typeof(long). AllowUnmatchedRouteParameters is passed to both
                    // overloads.
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/recent/{organizationId}", ______querySettings.AllowUnmatchedRouteParameters, (14, 30), organizationId) : GeneratedRequestRunner.BuildRequestPath(@"/games/recent/{organizationId}", ______querySettings.AllowUnmatchedRouteParameters, ((14, 30), GeneratedRequestRunner.FormatUrlParameter(______querySettings, organizationId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"GetRecentlyPlayed");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/recent/{organizationId}");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    // The response and content types passed are ApiResponse<EntitlementGameDto>
                    // and EntitlementGameDto. The three flags match those used in
                    // GetGeForceNowGames.
                    return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>, global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementGameDto>(Client, ______request, ______querySettings, true, true, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// Sends dto as the body to /games/recent/visibility/{gameId} and returns an untyped
            /// IApiResponse. The HTTP verb is read from ______httpMethod rather than from a fixed
            /// HttpMethod as in the other methods.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ToggleRecentlyPlayedVisibility(long gameId, global::Zendavia.Shared.Dtos.v1.Accounts.UpdateRecentlyPlayedDto dto)
            {
                var ______arguments = new object[] { gameId, dto };
                return ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    // (25, 33) spans {gameId}: "/games/recent/visibility/" is 25 characters, and
                    // the 8-character placeholder ends at 33. Both numbers are tied to the
                    // template text, so editing the template means recomputing them.
                    var ______request = new global::System.Net.Http.HttpRequestMessage(______httpMethod, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/recent/visibility/{gameId}", ______querySettings.AllowUnmatchedRouteParameters, (25, 33), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/recent/visibility/{gameId}", ______querySettings.AllowUnmatchedRouteParameters, ((25, 33), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    // The body is created with the default serialization method. Its last argument
                    // is the inverse of Buffered, and the same Buffered flag goes to SendAsync
                    // below, so one setting drives both.
                    ______request.Content = GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Accounts.UpdateRecentlyPlayedDto>(______querySettings, dto, global::Refit.BodySerializationMethod.Default, !______querySettings.Buffered);
                    // Content is reassigned from CompressBodyContent's result, called with
                    // RequestCompression.None and CompressionLevel.Optimal. It runs after
                    // serialization, so it receives the finished content.
                    ______request.Content = GeneratedRequestRunner.CompressBodyContent(______request.Content, ______querySettings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleRecentlyPlayedVisibility");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/recent/visibility/{gameId}");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    // The content type argument is HttpContent rather than a DTO, and the second
                    // flag is false where the GET methods pass true. The last flag is Buffered
                    // from the same settings snapshot.
                    return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______request, ______querySettings, true, false, ______querySettings.Buffered, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// POSTs to /games/{gameId}/favorite with no body and no query. The returned Task
            /// carries no response value.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleFavoritedGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    // (7, 15) spans {gameId}: "/games/" is 7 characters and the placeholder is 8,
                    // so gameId 5 gives /games/5/favorite. The other five POST toggles use the
                    // same span because each template begins with /games/{gameId}.
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/favorite", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/favorite", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleFavoritedGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/favorite");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    // SendVoidAsync is used instead of SendAsync because the method returns a
                    // plain Task. It gets the same Client, request and settings snapshot, with no
                    // cancellation token from the caller.
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// Same steps as ToggleFavoritedGame, but POSTs to /games/{gameId}/streaming-favorite.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleStreamingFavoriteGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    // Only the suffix after the placeholder differs from the favorite route, so
                    // the (7, 15) span still matches.
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/streaming-favorite", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/streaming-favorite", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleStreamingFavoriteGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/streaming-favorite");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }

            /// <summary>
            /// POSTs to /games/{gameId}/hidden with no body; the route id is the only data the
            /// request carries.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleHiddenGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/hidden", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/hidden", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleHiddenGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/hidden");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// POSTs to /games/{gameId}/streaming-hidden. Like the other toggles it sends no body,
            /// so no target state is given in the request.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleStreamingHiddenGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/streaming-hidden", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/streaming-hidden", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleStreamingHiddenGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/streaming-hidden");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// POSTs to /games/{gameId}/has-mods, using the same build, tag and SendVoidAsync steps
            /// as the other toggles.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleHasModsGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/has-mods", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/has-mods", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleHasModsGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/has-mods");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// POSTs to /games/{gameId}/streaming-has-mods. If the text before {gameId} in this
            /// template changes, the (7, 15) span in both BuildRequestPath calls must change with
            /// it.
            /// </summary>
            public global::System.Threading.Tasks.Task ToggleStreamingHasModsGame(long gameId)
            {
                var ______arguments = new object[] { gameId };
                return ((global::System.Threading.Tasks.Task)______body());

                object ______body()
                {
                    var ______querySettings = _settings;
                    var ______useDefaultUrlParameters = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______querySettings);
                    var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______useDefaultUrlParameters ? GeneratedRequestRunner.BuildRequestPath<long>(@"/games/{gameId}/streaming-has-mods", ______querySettings.AllowUnmatchedRouteParameters, (7, 15), gameId) : GeneratedRequestRunner.BuildRequestPath(@"/games/{gameId}/streaming-has-mods", ______querySettings.AllowUnmatchedRouteParameters, ((7, 15), GeneratedRequestRunner.FormatUrlParameter(______querySettings, gameId, GeneratedParameterAttributeProvider.Empty, typeof(long)))), ______querySettings.UrlResolution));
                    GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______querySettings, typeof(global::Zendavia.ApiClients.IGameApiClient));
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.MethodName, @"ToggleStreamingHasModsGame");
                    GeneratedRequestRunner.AddRequestProperty<string>(______request, HttpRequestMessageOptions.RelativePathTemplate, @"/games/{gameId}/streaming-has-mods");
                    if (______querySettings.CaptureMethodArguments)
                    {
                        GeneratedRequestRunner.AddRequestProperty<object[]>(______request, HttpRequestMessageOptions.MethodArguments, ______arguments);
                    }
                    return GeneratedRequestRunner.SendVoidAsync(Client, ______request, ______querySettings, false, global::System.Threading.CancellationToken.None);
                }
            }
            
            /// <summary>
            /// Unlike the other methods, builds no request here. It asks _requestBuilder for a
            /// delegate by method name and ______typeParameters, casts it to Func&lt;HttpClient,
            /// object[], object&gt;, calls it with Client and the argument array, and casts the
            /// result to Task. The two attributes silence the trimming and AOT analysis warnings
            /// for this path.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("AOT", "IL3050", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
            public global::System.Threading.Tasks.Task SetInventoryGameDefaultSource(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource source)
            {
                // The single source argument reaches the delegate only through this array, so its
                // order must match the method's parameter list.
                var ______arguments = new object[] { source };
                // A null _requestBuilder throws InvalidOperationException before anything is sent.
                // The delegate is looked up again on every call because nothing here caches it.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)(
                        _requestBuilder
                        ?? throw new global::System.InvalidOperationException(@"This generated Refit method requires a request builder.")
                        ).BuildRestResultFuncForMethod(@"SetInventoryGameDefaultSource", ______typeParameters)
                    )(Client, ______arguments);
            }
        }
    }
}
