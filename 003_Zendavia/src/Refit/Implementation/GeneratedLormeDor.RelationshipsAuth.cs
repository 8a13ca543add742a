/*
 * Turns calls on five client interfaces into HTTP requests. Each implementing class holds one
 * HttpClient and one RefitSettings, both read-only after construction, and every method takes the
 * same path. It builds the URL from a path template plus any query keys, attaches a serialized
 * body where there is one, tags the request with the method name, the path template and optionally
 * the arguments, and then passes it to GeneratedRequestRunner.SendAsync. No method keeps state
 * between calls, so any number of calls can share one instance.
 */
#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class GeneratedLormeDor
    {
        /// <inheritdoc cref="global::Zendavia.ApiClients.V2.IRelationshipsApiClient" />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2IRelationshipsApiClient
            : global::Zendavia.ApiClients.V2.IRelationshipsApiClient
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            private readonly IRequestBuilder _requestBuilder;
            /// <summary>
            /// Every formatting, body, option and send step reads this settings object. The
            /// IRequestBuilder constructor copies it from builder.Settings once, so changing the
            /// builder's settings later does not reach an existing client.
            /// </summary>
            private readonly RefitSettings _settings;
            /// <summary>
            /// This is the attribute set FormatUrlParameter sees for each element of the statuses
            /// list, but only when custom URL formatting is active. It holds one QueryAttribute
            /// with CollectionFormat.Multi, which matches the Multi format GetUsers passes to
            /// BeginCollection.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______statusesAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] {new global::Refit.QueryAttribute(global::Refit.CollectionFormat.Multi)});
            /// <summary>
            /// The AliasAs("Search") entry is why GetUsers writes the query key as "Search" and not
            /// "search". If the alias changes, the literal key in GetUsers must change with it.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______searchAttributeProvider = new GeneratedParameterAttributeProvider(new global::System.Collections.Generic.Dictionary<global::System.Type, object[]> {[typeof(global::Refit.AliasAsAttribute)] = new object[] {new global::Refit.AliasAsAttribute("Search")}, [typeof(global::Refit.QueryAttribute)] = new object[] {new global::Refit.QueryAttribute()}});
            /// <summary>
            /// This provider holds a plain QueryAttribute with no alias. The key therefore stays
            /// "pageNumber", the same literal the method writes in both formatting branches.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______pageNumberAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] {new global::Refit.QueryAttribute()});
            /// <summary>
            /// This is the same plain QueryAttribute set as pageNumber's. It is kept as its own
            /// instance so a custom formatter can tell the two parameters apart by provider if it
            /// needs to.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______pageSizeAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] {new global::Refit.QueryAttribute()});
            /// <summary>
            /// The providers with the 0 suffix serve GetFriends, and the unsuffixed ones serve
            /// GetUsers. Their contents are identical, but each method reads only its own set, so
            /// an attribute change for one endpoint means editing that endpoint's providers.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______searchAttributeProvider0 = new GeneratedParameterAttributeProvider(new global::System.Collections.Generic.Dictionary<global::System.Type, object[]> {[typeof(global::Refit.AliasAsAttribute)] = new object[] {new global::Refit.AliasAsAttribute("Search")}, [typeof(global::Refit.QueryAttribute)] = new object[] {new global::Refit.QueryAttribute()}});
            private static readonly global::System.Reflection.ICustomAttributeProvider ______pageNumberAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] {new global::Refit.QueryAttribute()});
            private static readonly global::System.Reflection.ICustomAttributeProvider ______pageSizeAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[] {new global::Refit.QueryAttribute()});

            /// <summary>
            /// The settings come from requestBuilder.Settings inside the tuple assignment. A null
            /// requestBuilder therefore throws NullReferenceException here, before any request
            /// exists.
            /// </summary>
            public ZendaviaApiClientsV2IRelationshipsApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder) =>
                (Client, _requestBuilder, _settings) = (client, requestBuilder, requestBuilder.Settings);

            /// <summary>
            /// This constructor leaves _requestBuilder at its default of null. None of the request
            /// methods below read _requestBuilder, so clients built either way send the same
            /// requests.
            /// </summary>
            public ZendaviaApiClientsV2IRelationshipsApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings) =>
                (Client, _settings) = (client, settings);

            /// <summary>
            /// Each named member maps to a literal equal to its own name, so the output matches
            /// ToString for those values. The discard arm handles values outside the named set
            /// through Enum.ToString. For example, casting 99 to the enum yields "99", so an
            /// unknown status still reaches the query string and does not throw.
            /// </summary>
            private static string FormatEnumValue(global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus value) => value switch {
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.None => "None",
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.SentFriendRequest => "SentFriendRequest",
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.ReceivedFriendRequest => "ReceivedFriendRequest",
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.AcceptedFriendRequest => "AcceptedFriendRequest",
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.SentBlock => "SentBlock",
                global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.ReceivedBlock => "ReceivedBlock",
                _ => value.ToString()
            };

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>> GetUsers(global::System.Collections.Generic.List<global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus> statuses, string search, int pageNumber, int pageSize)
            {
                // The flag is computed once per call and drives every parameter below. When it is
                // true, values go in directly or through FormatEnumValue. When it is false, each
                // value goes through FormatUrlParameter with its attribute provider, which applies
                // the settings' URL formatter.
                var ___defaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                // There are no route placeholders here, so the literal path is the base the query
                // keys are appended to.
                var ___builder = new global::Refit.GeneratedQueryStringBuilder("/relationships/users", false);
                // A null list adds no statuses key at all. A non-null list always opens and closes
                // a collection, even when it holds no elements.
                if (statuses != null)
                {
                    // With Multi format, each element becomes its own repeated key. A list of
                    // SentBlock and ReceivedBlock on the default path gives
                    // statuses=SentBlock&statuses=ReceivedBlock.
                    ___builder.BeginCollection("statuses", global::Refit.CollectionFormat.Multi, false);
                    foreach (var ___status in statuses)
                    {
                        // In the custom branch, the type passed to the formatter is the whole List
                        // type, not the element enum type. A formatter that switches on that type
                        // sees the list type for every element.
                        ___builder.AddCollectionValue(___defaultFormatting ? FormatEnumValue(___status) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)___status, ______statusesAttributeProvider, typeof(global::System.Collections.Generic.List<global::Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus>)));
                    }
                    // This closes the collection opened above. The pairing must stay in place
                    // before the next key is added, or the search and paging keys would be written
                    // while the collection is still open.
                    ___builder.EndCollection();
                }
                // Only null skips the key. An empty string is not null, so it is still passed to
                // AddPreEscapedKey under "Search".
                if (search != null)
                {
                    // On the default path the raw search text goes straight to AddPreEscapedKey.
                    // On the custom path the formatter's output goes there. In both cases the key
                    // is the alias "Search".
                    ___builder.AddPreEscapedKey("Search", ___defaultFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)search, ______searchAttributeProvider, typeof(string)), false);
                }
                // The integer paging values are always sent, 0 included, because an int cannot be
                // null. With pageNumber 2 and pageSize 20 on the default path, the query gets
                // pageNumber=2 and pageSize=20, in that order after any statuses and Search keys.
                if (___defaultFormatting)
                {
                    // The generic int overload with a null format takes the number directly
                    // without boxing it. Boxing happens only in the else branch, where
                    // FormatUrlParameter takes an object.
                    ___builder.AddFormattedPreEscapedKey<int>("pageNumber", pageNumber, null, false);
                }
                else
                {
                    ___builder.AddPreEscapedKey("pageNumber", global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)pageNumber, ______pageNumberAttributeProvider, typeof(int)), false);
                }
                // The same default-or-custom split as for pageNumber decides how pageSize is
                // written.
                if (___defaultFormatting)
                {
                    ___builder.AddFormattedPreEscapedKey<int>("pageSize", pageSize, null, false);
                }
                else
                {
                    ___builder.AddPreEscapedKey("pageSize", global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)pageSize, ______pageSizeAttributeProvider, typeof(int)), false);
                }
                // Build() joins the path and the collected query keys into one string.
                // BuildRelativeUri then resolves that string against the client according to
                // _settings.UrlResolution.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___builder.Build(), _settings.UrlResolution));
                // Configured options are attached before the per-call properties below. Both are
                // set before SendAsync, so message handlers in the client's pipeline can read
                // them.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.V2.IRelationshipsApiClient));
                // The method name is stored as a request option. This lets code further down the
                // pipeline tell which interface call produced the request.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetUsers");
                // The stored template is the unexpanded path. For this method it matches the built
                // path except for the query string.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/relationships/users");
                // Argument capture is opt-in through the settings. When it is off, no array is
                // allocated and the ints are not boxed.
                if (_settings.CaptureMethodArguments)
                {
                    // The array keeps the parameter order of the interface method: statuses,
                    // search, pageNumber, pageSize.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {statuses, search, pageNumber, pageSize});
                }
                // The first type argument is the wrapper the caller receives, and the second is
                // the body type it is read into. The call passes CancellationToken.None, and the
                // interface method takes no token, so callers cannot cancel through this method.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>, global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>(Client, ___request, _settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>> GetUser(global::System.Guid targetProfileId)
            {
                string ___path;
                // The placeholder is filled in one of two ways. The custom branch formats the Guid
                // to a string first, and the default branch hands the raw Guid to a generic
                // overload.
                if (!global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings))
                {
                    // The pair 21 and 38 marks where {targetProfileId} sits in the template.
                    // "/relationships/users/" is 21 characters and the placeholder is 17, so it
                    // runs from index 21 up to 38. If the template's prefix or placeholder text
                    // changes, this pair must change with it.
                    var ___segment = ((21, 38) /* {targetProfileId} */, global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)targetProfileId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    // The span is built over the single local tuple with "in", so it holds one
                    // element and needs no array. AllowUnmatchedRouteParameters comes from the
                    // settings and is passed through unchanged.
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/relationships/users/{targetProfileId}", _settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ___segment));
                }
                else
                {
                    // The generic overload receives the same placeholder range and the Guid value
                    // with a null format. The Guid is not boxed on this path.
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("/relationships/users/{targetProfileId}", _settings.AllowUnmatchedRouteParameters, (21, 38) /* {targetProfileId} */, targetProfileId, null);
                }
                // There is no query string, so the expanded path alone is resolved into the
                // request URI.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___path, _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.V2.IRelationshipsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetUser");
                // The template is recorded with the placeholder still in it, not the expanded
                // Guid. Handlers that group calls by template see one value for every profile id.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/relationships/users/{targetProfileId}");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {targetProfileId});
                }
                // This builds a GET with no body and no query string and is sent the same way as
                // GetUsers. Only the wrapper and body type differ.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>, global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>(Client, ___request, _settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Zendavia.Shared.Contracts.Users.RelationshipUserProfile>> GetProfile(global::System.Guid targetProfileId)
            {
                string ___path;
                // The prefix is the same "/relationships/users/" as in GetUser. The placeholder
                // therefore sits at the same 21 to 38 range, and the "/profile" suffix after it
                // does not shift it.
                if (!global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings))
                {
                    var ___segment = ((21, 38) /* {targetProfileId} */, global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)targetProfileId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    // BuildRequestPath keeps the text after the placeholder. A Guid value yields
                    // "/relationships/users/<guid>/profile".
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/relationships/users/{targetProfileId}/profile", _settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ___segment));
                }
                else
                {
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("/relationships/users/{targetProfileId}/profile", _settings.AllowUnmatchedRouteParameters, (21, 38) /* {targetProfileId} */, targetProfileId, null);
                }
                // This is a GET with no query keys, so the expanded path becomes the URI directly.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___path, _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.V2.IRelationshipsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProfile");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/relationships/users/{targetProfileId}/profile");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {targetProfileId});
                }
                // The wrapper type here is the IApiResponse interface, unlike the ApiResponse
                // class that GetUser uses. The remaining arguments match GetUser's.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Zendavia.Shared.Contracts.Users.RelationshipUserProfile>, global::Zendavia.Shared.Contracts.Users.RelationshipUserProfile>(Client, ___request, _settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>> GetFriends(global::System.Guid targetProfileId, string search, int pageNumber, int pageSize)
            {
                // One flag covers both the route placeholder and the query keys. The path and the
                // query are always formatted the same way within a call.
                var ___defaultFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
                string ___path;
                // The path is expanded first, so the query builder below starts from a string that
                // already contains the Guid.
                if (!___defaultFormatting)
                {
                    var ___segment = ((21, 38) /* {targetProfileId} */, global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)targetProfileId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    // The same 21 to 38 range applies because the template shares GetUser's
                    // prefix. Only the "/friends" suffix differs.
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/relationships/users/{targetProfileId}/friends", _settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ___segment));
                }
                else
                {
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("/relationships/users/{targetProfileId}/friends", _settings.AllowUnmatchedRouteParameters, (21, 38) /* {targetProfileId} */, targetProfileId, null);
                }
                // The base is the expanded path, not the template. If the Guid is formatted
                // wrongly here, the error is carried into every query URL this method builds.
                var ___builder = new global::Refit.GeneratedQueryStringBuilder(___path, false);
                if (search != null)
                {
                    // This branch uses the 0-suffixed search provider, so attribute changes made
                    // to GetUsers' providers do not reach this call.
                    ___builder.AddPreEscapedKey("Search", ___defaultFormatting ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)search, ______searchAttributeProvider0, typeof(string)), false);
                }
                // Paging keys are always added, as in GetUsers. A caller that passes 0 sends
                // pageNumber=0 rather than leaving the key out.
                if (___defaultFormatting)
                {
                    ___builder.AddFormattedPreEscapedKey<int>("pageNumber", pageNumber, null, false);
                }
                else
                {
                    ___builder.AddPreEscapedKey("pageNumber", global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)pageNumber, ______pageNumberAttributeProvider0, typeof(int)), false);
                }
                if (___defaultFormatting)
                {
                    ___builder.AddFormattedPreEscapedKey<int>("pageSize", pageSize, null, false);
                }
                else
                {
                    ___builder.AddPreEscapedKey("pageSize", global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)pageSize, ______pageSizeAttributeProvider0, typeof(int)), false);
                }
                // The URI is the expanded path plus the query, for example
                // "/relationships/users/<guid>/friends?Search=x&pageNumber=1&pageSize=10".
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___builder.Build(), _settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.V2.IRelationshipsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetFriends");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/relationships/users/{targetProfileId}/friends");
                if (_settings.CaptureMethodArguments)
                {
                    // The captured arguments hold the raw Guid, not its formatted text, followed
                    // by the query values in parameter order.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {targetProfileId, search, pageNumber, pageSize});
                }
                // The call is sent like GetUsers with the same paginated wrapper type. The method
                // takes no token, so the request cannot be cancelled through it.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>, global::Zendavia.Shared.Contracts.Common.PaginatedResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>>(Client, ___request, _settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>> PostAction(global::System.Guid targetProfileId, global::Zendavia.Shared.Contracts.Relationships.RelationshipActionRequest request)
            {
                string ___path;
                // The Guid goes into the path in the same way as GetUser. The request object is
                // not part of the URL and travels only in the body.
                if (!global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings))
                {
                    var ___segment = ((21, 38) /* {targetProfileId} */, global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, (object)targetProfileId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)));
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath("/relationships/users/{targetProfileId}/actions", _settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ___segment));
                }
                else
                {
                    // The same 21 to 38 placeholder range applies, and the "/actions" suffix
                    // follows the Guid.
                    ___path = global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("/relationships/users/{targetProfileId}/actions", _settings.AllowUnmatchedRouteParameters, (21, 38) /* {targetProfileId} */, targetProfileId, null);
                }
                // This is the first method in this class with a body, so it is sent as POST.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___path, _settings.UrlResolution));
                // The body is serialized with BodySerializationMethod.Default. The last argument
                // is the inverse of _settings.Buffered, while SendAsync below receives Buffered
                // itself, so both ends read the same flag.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Contracts.Relationships.RelationshipActionRequest>(_settings, request, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
                // The content is replaced by whatever CompressBodyContent returns for
                // RequestCompression.None at Optimal level. Any later change to the body must act
                // on the replaced Content, not on the object created on the line above.
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.V2.IRelationshipsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "PostAction");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/relationships/users/{targetProfileId}/actions");
                if (_settings.CaptureMethodArguments)
                {
                    // The captured array holds the Guid and the request object itself. Handlers
                    // see the object the caller passed, not its serialized form.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {targetProfileId, request});
                }
                // Unlike the GET methods, which pass false here, this call passes
                // _settings.Buffered as the last flag.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>, global::Zendavia.Shared.Contracts.Relationships.RelationshipUserResponse>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc cref="global::Zendavia.ApiClients.IAnalyticsApiClient" />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsIAnalyticsApiClient
            : global::Zendavia.ApiClients.IAnalyticsApiClient
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            private readonly IRequestBuilder _requestBuilder;
            /// <summary>
            /// This is the only configuration the single method reads. Which constructor is used
            /// changes nothing about the request it sends.
            /// </summary>
            private readonly RefitSettings _settings;

            public ZendaviaApiClientsIAnalyticsApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder) =>
                (Client, _requestBuilder, _settings) = (client, requestBuilder, requestBuilder.Settings);

            public ZendaviaApiClientsIAnalyticsApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings) =>
                (Client, _settings) = (client, settings);

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SendAnalytics(global::Zendavia.Shared.Dtos.v2.Analytics.PublishAnalyticsEventBatchDto dto)
            {
                // The path has no placeholders and no query keys, so the literal "/analytics" goes
                // straight to BuildRelativeUri and BuildRequestPath is not called.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/analytics", _settings.UrlResolution));
                // The batch object is serialized with BodySerializationMethod.Default, the same as
                // PostAction's body.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v2.Analytics.PublishAnalyticsEventBatchDto>(_settings, dto, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
                // The content is replaced with the result of CompressBodyContent for
                // RequestCompression.None. Later steps must use the updated Content.
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAnalyticsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "SendAnalytics");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/analytics");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {dto});
                }
                // The non-generic IApiResponse result uses HttpContent as its body type. The
                // second flag is false here and in ForgotPassword, the two methods returning
                // IApiResponse, and true for every method that returns a typed body.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc cref="global::Zendavia.ApiClients.IAuthApiClient" />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsIAuthApiClient
            : global::Zendavia.ApiClients.IAuthApiClient
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            private readonly IRequestBuilder _requestBuilder;
            /// <summary>
            /// Every auth method reads this for URL resolution, body serialization, buffering and
            /// argument capture.
            /// </summary>
            private readonly RefitSettings _settings;

            public ZendaviaApiClientsIAuthApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder) =>
                (Client, _requestBuilder, _settings) = (client, requestBuilder, requestBuilder.Settings);

            public ZendaviaApiClientsIAuthApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings) =>
                (Client, _settings) = (client, settings);

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.AccessTokenDto>> Authenticate(global::Zendavia.Shared.Dtos.v1.LoginDto loginDto)
            {
                // The login path is fixed with no placeholders. The request is a POST whose body
                // is the login object.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/login", _settings.UrlResolution));
                // The auth methods serialize with BodySerializationMethod.Serialized, not the
                // Default used by PostAction and SendAnalytics. Changing this changes how the body
                // is encoded for all four auth calls.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.LoginDto>(_settings, loginDto, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                // The content is replaced by the result of CompressBodyContent for
                // RequestCompression.None, as in the other POST methods.
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAuthApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "Authenticate");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/login");
                if (_settings.CaptureMethodArguments)
                {
                    // When capture is on, the login object is stored as the single captured
                    // argument.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {loginDto});
                }
                // The response body is read as the access-token type and wrapped in ApiResponse.
                // Buffering follows _settings.Buffered.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.AccessTokenDto>, global::Zendavia.Shared.Dtos.v1.AccessTokenDto>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.AccessTokenDto>> RefreshToken(global::Zendavia.Shared.Dtos.v1.RefreshTokenDto refreshTokenDto)
            {
                // This has the same shape as Authenticate, with a different fixed path and body
                // type.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/refresh", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.RefreshTokenDto>(_settings, refreshTokenDto, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAuthApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "RefreshToken");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/refresh");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {refreshTokenDto});
                }
                // This returns the same access-token wrapper as Authenticate, so callers can treat
                // login and refresh results alike.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.AccessTokenDto>, global::Zendavia.Shared.Dtos.v1.AccessTokenDto>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> Register(global::Zendavia.Shared.Dtos.v1.RegisterDto registerDto)
            {
                // Registration posts to a fixed path with the register object as its serialized
                // body.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/register", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.RegisterDto>(_settings, registerDto, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAuthApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "Register");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/register");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {registerDto});
                }
                // The response body is read as a string, not a typed object. The wrapper is
                // ApiResponse<string>.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<string>, string>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ForgotPassword(global::Zendavia.Shared.Dtos.v1.ForgotPasswordDto forgotPasswordDto)
            {
                // The request is a POST to a fixed path with the forgot-password object as its
                // serialized body.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/forgot", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.ForgotPasswordDto>(_settings, forgotPasswordDto, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAuthApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "ForgotPassword");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/forgot");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {forgotPasswordDto});
                }
                // No body type is read here. As with SendAnalytics, the wrapper is the non-generic
                // IApiResponse with HttpContent as its body type, and the second flag is false.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc cref="global::Zendavia.ApiClients.IBugReportsApiClient" />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed partial class ZendaviaApiClientsIBugReportsApiClient
            : global::Zendavia.ApiClients.IBugReportsApiClient
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            private readonly IRequestBuilder _requestBuilder;
            /// <summary>
            /// This class has the same pair of read-only fields and the same two constructors as
            /// the other clients. The settings come either from the builder or from the caller
            /// directly.
            /// </summary>
            private readonly RefitSettings _settings;

            /// <summary>
            /// As in the other clients, a null requestBuilder throws NullReferenceException when
            /// .Settings is read.
            /// </summary>
            public ZendaviaApiClientsIBugReportsApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder) =>
                (Client, _requestBuilder, _settings) = (client, requestBuilder, requestBuilder.Settings);

            /// <summary>
            /// This constructor leaves _requestBuilder null and stores the settings as given.
            /// </summary>
            public ZendaviaApiClientsIBugReportsApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings) =>
                (Client, _settings) = (client, settings);
        }
    }
}
#pragma warning restore
