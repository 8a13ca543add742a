/*
 * Builds and sends HTTP requests for three client interfaces: account skins, AI conversations and
 * entitlements. Each public method turns its arguments into an HttpRequestMessage. It fills route
 * placeholders, appends query keys and, for some POSTs, attaches a serialized body. It then tags
 * the message with its method name and path template and hands it to
 * GeneratedRequestRunner.SendAsync along with the instance's HttpClient. The HttpClient and
 * RefitSettings are set once in the constructor and read on every call. Methods with arguments
 * first ask UsesDefaultUrlParameterFormatting which formatting branch to take: invariant
 * formatting, or FormatUrlParameter for every value.
 */
#pragma warning disable
namespace Refit.Implementation {
    internal static partial class GeneratedLormeDor
    {
        private sealed partial class ZendaviaApiClientsIAccountSkinsApiClient : global::Zendavia.ApiClients.IAccountSkinsApiClient
        {
            /// <summary>
            /// Posts to the skin path with the id filled in. The request DTO's fields go out as
            /// query keys rather than as a body, so this POST carries no content. The response is
            /// typed only as IApiResponse, with HttpContent as the second type argument to
            /// SendAsync instead of a DTO.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SetSolrelioSkin(long solrelioSkinId, global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
            {
                var ____settings = _settings;
                // The flag is read once per call and reused for the path and for every query
                // value, so a single call does not mix the two formatting styles.
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                string ____path;
                // With custom formatting, FormatUrlParameter first turns the id into a string,
                // using an empty attribute provider. That string is then spliced in through the
                // span overload. The default branch passes the raw long to the generic overload
                // instead.
                if (!______useDefaultUrlFormatting)
                {
                    // The tuple (29, 45) is the character range of "{solrelioSkinId}" within the
                    // template. "/account-roles/solrelio-skin/" is 29 characters long, and the
                    // placeholder is 16, so it ends at 45. Editing the template means recomputing
                    // both numbers.
                    var ____solrelioSkinId_segment = (new global::System.ValueTuple<int, int>(29, 45), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, solrelioSkinId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    // The span holds exactly one (range, text) pair because the template has a
                    // single placeholder. AllowUnmatchedRouteParameters from the settings is
                    // passed through unchanged.
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/account-roles/solrelio-skin/{solrelioSkinId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int>, string)>(in ____solrelioSkinId_segment));
                }
                else
                {
                    // Both branches use the same template and the same (29, 45) range. Only the
                    // way solrelioSkinId becomes text differs.
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/account-roles/solrelio-skin/{solrelioSkinId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(29, 45), solrelioSkinId);
                }
                // The builder is seeded with the path that already has the id filled in, so the
                // query keys are appended after the finished path.
                var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder(____path, false);
                // A null request adds no query keys, and the request goes to the bare path. A
                // non-null request always adds Role and adds OrganizationId only when it has a
                // value.
                if(request is not null)
                {
                    // Role's key is built by BuildQueryKey from the settings. In the custom
                    // branch, the value goes to FormatUrlParameter with the shared query attribute
                    // provider and the DTO type, not the property type.
                    var ____Role_value = request.Role;
                    // SetSolrelioSkin formats Role with ______FormatEnumValue, which is defined in
                    // the other partial class and takes an AIConversationMode. This line compiles
                    // only if Role is that enum type.
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "Role", null, null), (______useDefaultUrlFormatting ? ______FormatEnumValue(____Role_value) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____Role_value, ______requestAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto))), false);
                    // OrganizationId is nullable. The null check drops the key entirely instead of
                    // sending an empty value.
                    var ____OrganizationId_value = request.OrganizationId;
                    if (____OrganizationId_value is not null)
                    {
                        // In the default branch, OrganizationId's Value, a long, goes to
                        // FormatInvariant. The custom branch receives the nullable itself.
                        ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "OrganizationId", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(____OrganizationId_value.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____OrganizationId_value, ______requestAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto))), false);
                    }
                }
                // The output of the query builder, the path plus any keys, is resolved against
                // Client according to settings.UrlResolution.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____settings.UrlResolution));
                // Receives the interface type rather than the implementing class. Every method in
                // a class passes the same interface type here.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAccountSkinsApiClient));
                // The method name and the raw template are stored as request options. The template
                // keeps its placeholder unfilled, so it is identical for every id, while the URI
                // carries the actual value.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "SetSolrelioSkin");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/account-roles/solrelio-skin/{solrelioSkinId}");
                // Argument capture boxes solrelioSkinId into an object array, so it is done only
                // when the settings ask for it.
                if (____settings.CaptureMethodArguments)
                {
                    // The captured array lists the arguments in parameter order, solrelioSkinId
                    // then request, and can hold a null request.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{solrelioSkinId, request});
                }
                // The method takes no cancellation token, so CancellationToken.None is passed. The
                // second boolean is false only here, where the response type is HttpContent. The
                // methods that read a DTO pass true.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, false, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Supplies a single QueryAttribute to FormatUrlParameter for the request DTO's
            /// properties in the custom branch, while the path id uses
            /// GeneratedParameterAttributeProvider.Empty. Being static readonly, one instance is
            /// created per class and shared by all calls.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______requestAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), [new global::Refit.QueryAttribute()]);

        }

        /// <summary>
        /// Implements IAiConversationApiClient over the HttpClient given to its constructor. The
        /// three GET methods send no body. CreateConversation and AddConversationPoint serialize a
        /// CreateAiConversationPointDto as the JSON body. CreateSuggestedConversation posts with
        /// path and query values only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsIAiConversationApiClient : global::Zendavia.ApiClients.IAiConversationApiClient
        {
            /// <summary>
            /// Holds the builder passed to the first constructor. The settings-only constructor
            /// leaves it null.
            /// </summary>
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            
            /// <summary>
            /// The settings every method reads. Each method copies this field into a local before
            /// building its request.
            /// </summary>
            private readonly global::Refit.RefitSettings _settings;
            
            /// <summary>
            /// The client that every request is sent through and that relative URIs are built
            /// against.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Reads the settings from requestBuilder.Settings once, at construction. Later calls
            /// use the stored field rather than asking the builder again.
            /// </summary>
            public ZendaviaApiClientsIAiConversationApiClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }
            
            /// <summary>
            /// Takes the settings directly, without a request builder.
            /// </summary>
            public ZendaviaApiClientsIAiConversationApiClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }
            
            /// <summary>
            /// Gets one conversation by id with GET and reads the body as AIConversationDto. With
            /// default formatting, conversationId 42 replaces range 18..34 of
            /// "/ai-conversations/{conversationId}", giving "/ai-conversations/42".
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>> GetPastConversation(long conversationId)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                string ____path;
                if (!______useDefaultUrlFormatting)
                {
                    // Range (18, 34): "/ai-conversations/" is 18 characters and "{conversationId}"
                    // is 16, so the placeholder ends at 34. Changing the template means
                    // recomputing both numbers here and in the default branch.
                    var ____conversationId_segment = (new global::System.ValueTuple<int, int>(18, 34), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, conversationId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/ai-conversations/{conversationId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int>, string)>(in ____conversationId_segment));
                }
                else
                {
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/ai-conversations/{conversationId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(18, 34), conversationId);
                }
                // GET with no body and no query keys, so the filled path alone becomes the URI.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____path, ____settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "GetPastConversation");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations/{conversationId}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{conversationId});
                }
                // Both type arguments name AIConversationDto: the first is the ApiResponse wrapper
                // the caller receives, and the second is the type the body is read into.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>(Client, ____request, ____settings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Sends every PaginationQuery property as a query key on a GET to "/ai-conversations".
            /// There is no route placeholder, so the builder starts from the literal path.
            /// Non-nullable properties are always sent, even when zero. The four nullable ones are
            /// skipped when null.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>>> GetPaginatedPastConversations(global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder("/ai-conversations", false);
                // A null paginationQuery sends no query keys, so the request goes to
                // "/ai-conversations" alone.
                if(paginationQuery is not null)
                {
                    // Keys are added in property order: PageNumber, PageSize, LastSeenValue,
                    // LastSeenDate, LastSeenId, OrderByColumn, Ascending, TotalPages, TotalCount.
                    // Each key goes through BuildQueryKey with the settings, unlike the literal
                    // keys that CreateConversation adds pre-escaped.
                    var ____PageNumber_value = paginationQuery.PageNumber;
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "PageNumber", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(____PageNumber_value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____PageNumber_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    // PageSize, like PageNumber, TotalPages and TotalCount, is formatted with
                    // FormatInvariant<int> in the default branch.
                    var ____PageSize_value = paginationQuery.PageSize;
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "PageSize", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(____PageSize_value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____PageSize_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    var ____LastSeenValue_value = paginationQuery.LastSeenValue;
                    if (____LastSeenValue_value is not null)
                    {
                        // In the default branch LastSeenValue is added unchanged, without
                        // FormatInvariant. Only the custom branch formats it.
                        ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "LastSeenValue", null, null), (______useDefaultUrlFormatting ? ____LastSeenValue_value : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____LastSeenValue_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    }
                    var ____LastSeenDate_value = paginationQuery.LastSeenDate;
                    if (____LastSeenDate_value is not null)
                    {
                        // LastSeenDate's Value, a DateTime, goes to FormatInvariant in the default
                        // branch. The custom branch receives the nullable itself.
                        ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "LastSeenDate", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(____LastSeenDate_value.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____LastSeenDate_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    }
                    var ____LastSeenId_value = paginationQuery.LastSeenId;
                    if (____LastSeenId_value is not null)
                    {
                        // LastSeenId is handled like OrganizationId in SetSolrelioSkin: it is
                        // skipped when null, and otherwise its long Value is formatted
                        // invariantly.
                        ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "LastSeenId", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<long>(____LastSeenId_value.Value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____LastSeenId_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    }
                    var ____OrderByColumn_value = paginationQuery.OrderByColumn;
                    if (____OrderByColumn_value is not null)
                    {
                        // OrderByColumn, like LastSeenValue, is passed through as it is in the
                        // default branch and is skipped when null.
                        ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "OrderByColumn", null, null), (______useDefaultUrlFormatting ? ____OrderByColumn_value : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____OrderByColumn_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    }
                    var ____Ascending_value = paginationQuery.Ascending;
                    // Ascending is not null-checked. In the default branch it is converted with
                    // its own ToString() rather than FormatInvariant.
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "Ascending", null, null), (______useDefaultUrlFormatting ? ____Ascending_value.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____Ascending_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    var ____TotalPages_value = paginationQuery.TotalPages;
                    // TotalPages and TotalCount are sent on every call, even though they describe
                    // a result rather than a request.
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "TotalPages", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(____TotalPages_value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____TotalPages_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                    var ____TotalCount_value = paginationQuery.TotalCount;
                    ____queryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(____settings, "TotalCount", null, null), (______useDefaultUrlFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant<int>(____TotalCount_value, null) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, ____TotalCount_value, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery))), false);
                }
                // The builder's output, the path plus the keys above, becomes the GET URI.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "GetPaginatedPastConversations");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{paginationQuery});
                }
                // The body is read as a PaginationDto of AIConversationDto and wrapped in
                // ApiResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>>(Client, ____request, ____settings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Gets one conversation point. With default formatting, id 7 gives
            /// "/ai-conversations/points/7".
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>> GetConversationPoint(long id)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                string ____path;
                if (!______useDefaultUrlFormatting)
                {
                    // Range (25, 29): "/ai-conversations/points/" is 25 characters and "{id}" is
                    // 4.
                    var ____id_segment = (new global::System.ValueTuple<int, int>(25, 29), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/ai-conversations/points/{id}", ____settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int>, string)>(in ____id_segment));
                }
                else
                {
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/ai-conversations/points/{id}", ____settings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(25, 29), id);
                }
                // GET with the filled path only, no query keys and no body.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____path, ____settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "GetConversationPoint");
                // The template stored here still contains "{id}", so every call records the same
                // string.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations/points/{id}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{id});
                }
                // The body is read as AIConversationPointDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>(Client, ____request, ____settings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Fills premadeKaiQueryId into the path and sends solrelioSkinId as a query key on a
            /// POST with no body.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>> CreateSuggestedConversation(long premadeKaiQueryId, long solrelioSkinId)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                string ____path;
                if (!______useDefaultUrlFormatting)
                {
                    // Range (22, 41): "/ai-conversations/kai/" is 22 characters and
                    // "{premadeKaiQueryId}" is 19.
                    var ____premadeKaiQueryId_segment = (new global::System.ValueTuple<int, int>(22, 41), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, premadeKaiQueryId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/ai-conversations/kai/{premadeKaiQueryId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int>, string)>(in ____premadeKaiQueryId_segment));
                }
                else
                {
                    ____path = global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/ai-conversations/kai/{premadeKaiQueryId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(22, 41), premadeKaiQueryId);
                }
                // The builder starts from the path with the placeholder already filled, and
                // solrelioSkinId is appended as a query key.
                var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder(____path, false);
                // The default branch lets the builder format the long itself through
                // AddFormattedPreEscapedKey<long>. The custom branch formats the value first with
                // FormatUrlParameter and adds the resulting string.
                if (______useDefaultUrlFormatting)
                {
                    // Because the key "solrelioSkinId" is a fixed literal, it is added pre-escaped
                    // and skips key escaping.
                    ____queryBuilder.AddFormattedPreEscapedKey<long>("solrelioSkinId", solrelioSkinId, null, false);
                }
                else
                {
                    ____queryBuilder.AddPreEscapedKey("solrelioSkinId", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, solrelioSkinId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)), false);
                }
                // Like SetSolrelioSkin, this POST sends no body.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                // The method name recorded here is the only option that tells this request apart
                // from other POSTs under "/ai-conversations".
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateSuggestedConversation");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations/kai/{premadeKaiQueryId}");
                if (____settings.CaptureMethodArguments)
                {
                    // Captures both ids in parameter order, premadeKaiQueryId first.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{premadeKaiQueryId, solrelioSkinId});
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>(Client, ____request, ____settings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Maps the two named AIConversationMode members to fixed strings and lets any other
            /// value fall back to ToString(). For an undefined value such as
            /// (AIConversationMode)99, Enum.ToString returns "99". This class calls it only in the
            /// default-formatting branch.
            /// </summary>
            private static string ______FormatEnumValue(global::Zendavia.Shared.Enums.AIConversationMode value)
            {
                return value switch
                {
                    global::Zendavia.Shared.Enums.AIConversationMode.GameDiscovery => "GameDiscovery",
                    global::Zendavia.Shared.Enums.AIConversationMode.SpecificGame => "SpecificGame",
                    _ => value.ToString(),
                };
            }
            
            /// <summary>
            /// POSTs dto as the body to "/ai-conversations" and sends solrelioSkinId, mode and
            /// subjectProductId as query keys. For example, with default formatting, solrelioSkinId
            /// 7, mode SpecificGame and subjectProductId null add solrelioSkinId=7 and
            /// mode=SpecificGame, and no subjectProductId key.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>> CreateConversation(global::Zendavia.Shared.Dtos.v1.CreateAiConversationPointDto dto, long solrelioSkinId, global::Zendavia.Shared.Enums.AIConversationMode mode, long? subjectProductId)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                // The query keys are appended in a fixed order: solrelioSkinId, then mode, then the
                // optional subjectProductId.
                var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder("/ai-conversations", false);
                if (______useDefaultUrlFormatting)
                {
                    ____queryBuilder.AddFormattedPreEscapedKey<long>("solrelioSkinId", solrelioSkinId, null, false);
                }
                else
                {
                    ____queryBuilder.AddPreEscapedKey("solrelioSkinId", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, solrelioSkinId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)), false);
                }
                // mode is always sent. No null check is needed because an enum value cannot be
                // null. In the default branch its text comes from ______FormatEnumValue.
                ____queryBuilder.AddPreEscapedKey("mode", (______useDefaultUrlFormatting ? ______FormatEnumValue(mode) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, mode, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Shared.Enums.AIConversationMode))), false);
                // A null subjectProductId drops the key entirely rather than sending an empty
                // value.
                if (subjectProductId is not null)
                {
                    if (______useDefaultUrlFormatting)
                    {
                        ____queryBuilder.AddFormattedPreEscapedKey<long>("subjectProductId", subjectProductId.Value, null, false);
                    }
                    else
                    {
                        // The custom branch passes the nullable and typeof(long?), not long.
                        ____queryBuilder.AddPreEscapedKey("subjectProductId", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, subjectProductId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long?)), false);
                    }
                }
                // The URI is fixed before the body is attached, and the body does not affect it.
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____settings.UrlResolution));
                // The body is serialized with BodySerializationMethod.Default. The last argument
                // is the negation of settings.Buffered, and the same Buffered value later goes to
                // SendAsync.
                ____request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.CreateAiConversationPointDto>(____settings, dto, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                // CompressBodyContent receives the content just created, and its result replaces
                // that content, so it must run after CreateBodyContent.
                // default(RequestCompression) and CompressionLevel.Optimal are passed as the
                // compression arguments.
                ____request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateConversation");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations");
                if (____settings.CaptureMethodArguments)
                {
                    // The captured array keeps all four arguments in parameter order, including a
                    // null subjectProductId.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{dto, solrelioSkinId, mode, subjectProductId});
                }
                // Methods that send a body pass settings.Buffered as the third flag, where the
                // body-less methods pass false.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationDto>(Client, ____request, ____settings, true, true, ____settings.Buffered, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// conversationId is nullable here even though it fills a path placeholder. dto becomes
            /// the body and solrelioSkinId a query key.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>> AddConversationPoint(long? conversationId, global::Zendavia.Shared.Dtos.v1.CreateAiConversationPointDto dto, long solrelioSkinId)
            {
                var ____settings = _settings;
                var ______useDefaultUrlFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                // Unlike the other path methods, the segment tuple is built for both formatting
                // modes, and a single span overload fills the path. In the default branch a null
                // conversationId becomes a null segment string instead of being formatted. The
                // custom branch passes the nullable with typeof(long?).
                var ____conversationId_segment = (new global::System.ValueTuple<int, int>(18, 34), (______useDefaultUrlFormatting ? (conversationId is null ? null : global::Refit.GeneratedRequestRunner.FormatInvariant<long>(conversationId.Value, null)) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, conversationId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long?))));
                // The path is built inline with the conversationId segment, and the solrelioSkinId
                // query key is appended after it. Query keys follow the finished path, so the path
                // must be complete before the builder is created.
                var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder(global::Refit.GeneratedRequestRunner.BuildRequestPath("/ai-conversations/{conversationId}", ____settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<(global::System.ValueTuple<int, int>, string)>(in ____conversationId_segment)), false);
                if (______useDefaultUrlFormatting)
                {
                    // solrelioSkinId is handled the same way as in CreateConversation and
                    // CreateSuggestedConversation.
                    ____queryBuilder.AddFormattedPreEscapedKey<long>("solrelioSkinId", solrelioSkinId, null, false);
                }
                else
                {
                    ____queryBuilder.AddPreEscapedKey("solrelioSkinId", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____settings, solrelioSkinId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)), false);
                }
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____settings.UrlResolution));
                // The dto becomes the JSON body, while conversationId and solrelioSkinId stay in
                // the URL.
                ____request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.CreateAiConversationPointDto>(____settings, dto, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                // Compression wraps the serialized dto and so comes after CreateBodyContent, as in
                // CreateConversation.
                ____request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IAiConversationApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "AddConversationPoint");
                // The template shares its text with GetPastConversation. Only the method name and
                // HTTP method tell the two requests apart.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/ai-conversations/{conversationId}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{conversationId, dto, solrelioSkinId});
                }
                // The body is read as AIConversationPointDto, with the Buffered flag matching the
                // one used for the request body.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AIConversationPointDto>(Client, ____request, ____settings, true, true, ____settings.Buffered, global::System.Threading.CancellationToken.None);
            }
            
            /// <summary>
            /// Shared by all PaginationQuery properties in GetPaginatedPastConversations. It
            /// supplies a single QueryAttribute to FormatUrlParameter when custom formatting is on.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______paginationQueryAttributeProvider = new global::Refit.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), [new global::Refit.QueryAttribute()]);

        }

        /// <summary>
        /// Implements IEntitlementsApiClient with two calls on the fixed "/entitlements" path. A
        /// GET reads a list of Entitlement models. A POST sends a list of CreateEntitlementDto as
        /// the body and reads back a list of EntitlementDto.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsIEntitlementsApiClient : global::Zendavia.ApiClients.IEntitlementsApiClient
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            
            private readonly global::Refit.RefitSettings _settings;
            
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// In this overload the settings come from requestBuilder.Settings, as in the
            /// conversation client.
            /// </summary>
            public ZendaviaApiClientsIEntitlementsApiClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }
            
            /// <summary>
            /// In this overload the settings come directly from the caller, and _requestBuilder
            /// stays null.
            /// </summary>
            public ZendaviaApiClientsIEntitlementsApiClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }
            
            /// <summary>
            /// Takes no parameters, so there is no formatting check, and the literal path goes
            /// straight to BuildRelativeUri.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::LormeDor.Domain.Models.Entitlement>>> GetAll()
            {
                var ____settings = _settings;
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/entitlements", ____settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IEntitlementsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAll");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/entitlements");
                if (____settings.CaptureMethodArguments)
                {
                    // With capture on, an empty argument array is still stored, so the option is
                    // present even for a call without arguments.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{});
                }
                // The body is read as a List of Entitlement, a model type rather than a DTO.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::LormeDor.Domain.Models.Entitlement>>, global::System.Collections.Generic.List<global::LormeDor.Domain.Models.Entitlement>>(Client, ____request, ____settings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementDto>>> CreateEntitlements(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.Inventories.CreateEntitlementDto> dtos)
            {
                var ____settings = _settings;
                global::System.Net.Http.HttpRequestMessage ____request = new(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/entitlements", ____settings.UrlResolution));
                // The whole list becomes one body, and the request carries no query keys. The list
                // is passed to CreateBodyContent without any null or empty check here.
                ____request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.Inventories.CreateEntitlementDto>>(____settings, dtos, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                // As in the conversation POSTs, compression replaces the content just created, so
                // the order of these two steps matters.
                ____request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Zendavia.ApiClients.IEntitlementsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateEntitlements");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/entitlements");
                if (____settings.CaptureMethodArguments)
                {
                    // The argument array holds the list object itself.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{dtos});
                }
                // The response is read as a List of EntitlementDto. Buffered is passed as in the
                // other body-sending methods.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.EntitlementDto>>(Client, ____request, ____settings, true, true, ____settings.Buffered, global::System.Threading.CancellationToken.None);
            }

        }
    }
}
#pragma warning restore
#nullable restore
