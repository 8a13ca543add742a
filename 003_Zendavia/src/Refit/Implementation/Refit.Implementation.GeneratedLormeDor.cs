/*
 * Implements typed HTTP client interfaces on top of Refit's request runner. Each nested class
 * holds an HttpClient and a RefitSettings, and each interface method builds one HttpRequestMessage
 * that it hands to GeneratedRequestRunner.SendAsync. Every method follows the same order: read the
 * settings once, build the relative URI (filling a route placeholder or query key when the method
 * has one), attach and pass on a serialized body if there is one, tag the request with its method
 * name, path template and, optionally, its arguments, then send. The classes share no instance
 * state with one another, and each class only reads its client and settings after construction.
 * Static attribute providers hold the query-parameter attributes that FormatUrlParameter receives
 * when URL formatting is not the default.
 */
namespace Refit.Implementation
{
    internal static partial class GeneratedLormeDor
    {
        private sealed partial class ZendaviaApiClientsIUsersApiClient : global::Zendavia.ApiClients.IUsersApiClient
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGamesCountDto>>> GetGamesCountsByProfileIds(
                global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGamesCountsRequestDto request)
            {
                // Reads the settings field once, so every step of this request works from the same
                // RefitSettings instance.
                var ______settings = _settings;
                // The path has no placeholders, so the literal template goes straight to
                // BuildRelativeUri. That call combines it with Client according to
                // settings.UrlResolution.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/profiles/by-profile-id/games-counts", ______settings.UrlResolution));
                // Serializes the request DTO as the body with the default serialization method.
                // The last argument is the negation of settings.Buffered, so an unbuffered
                // configuration asks for non-buffered body content.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(______settings, request, global::Refit.BodySerializationMethod.Default, !______settings.Buffered);
                // Takes the content created on the line above and reassigns it, so this step must
                // come after body creation. The compression mode passed here is
                // RequestCompression.None.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(______requestMessage.Content, ______settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                // Passes the interface type, so options configured in the settings can be applied
                // per interface rather than per method.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.IUsersApiClient));
                // Stores the interface method name on the request. Delegating handlers in the
                // HttpClient pipeline can then tell which call produced it.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetGamesCountsByProfileIds");
                // Stores the unresolved path template next to the method name.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/profiles/by-profile-id/games-counts");
                // The argument array is allocated only when CaptureMethodArguments is on.
                // Otherwise the request carries no argument list at all.
                if (______settings.CaptureMethodArguments)
                {
                    // Arguments are stored in declared parameter order; this method has just the
                    // request DTO.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { request });
                }

                // The first type argument is the wrapper the caller awaits, and the second is the
                // body type that the response content is read into, here a List of
                // ProfileGamesCountDto. Response buffering follows settings.Buffered, as in every
                // method here that sends a body. CancellationToken.None means the caller cannot
                // cancel this call through this method.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGamesCountDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.Profiles.ProfileGamesCountDto>>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: ______settings.Buffered, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            static ZendaviaApiClientsIUsersApiClient()
            {
                // The statuses parameter is marked as a query value with CollectionFormat.Multi. A
                // collection is therefore written as one repeated key per element, for example
                // statuses=a&statuses=b, instead of a single joined value.
                ______statusesAttributeProvider = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute(global::Refit.CollectionFormat.@Multi) });
                // The searchTerm parameter carries two attribute types, so it uses the
                // dictionary-based provider keyed by attribute type rather than the single-type
                // provider used for the other parameters.
                ______searchTermAttributeProvider = new global::Refit.Implementation.GeneratedParameterAttributeProvider(new global::System.Collections.Generic.Dictionary<global::System.Type, object[]>
                {
                    {
                        // A lookup for AliasAsAttribute on this parameter returns "Search", so
                        // that text is used as the query key in place of the parameter's own name.
                        typeof (global::Refit.AliasAsAttribute),
                        new object[] { new global::Refit.AliasAsAttribute("Search") }
                    },
                    {
                        // A plain QueryAttribute with no constructor arguments, so no prefix or
                        // delimiter is configured for searchTerm.
                        typeof (global::Refit.QueryAttribute),
                        new object[] { new global::Refit.QueryAttribute() }
                    }
                });
                // This and the next three providers are built from identical single-QueryAttribute
                // arrays. Each is still its own instance in its own field.
                ______paginationQueryAttributeProvider = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });
                ______paginationAttributeProvider = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });
                ______paginationAttributeProvider0 = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });
                ______paginationAttributeProvider1 = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.PreserveAttribute]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2IAdminFeatureFlagsClient : global::Zendavia.ApiClients.V2.IAdminFeatureFlagsClient
        {
            /// <summary>
            /// Assigned only by the constructor that takes an IRequestBuilder. The settings-only
            /// constructor leaves it null.
            /// </summary>
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            /// <summary>
            /// Read at the start of every method. It is readonly, so all calls on one instance
            /// share the settings fixed at construction.
            /// </summary>
            private readonly global::Refit.RefitSettings _settings;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public ZendaviaApiClientsV2IAdminFeatureFlagsClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // The HttpClient is stored as given and used for both URI resolution and sending.
                Client = client;
                _requestBuilder = requestBuilder;
                // Settings come from the request builder, so this client runs with whatever
                // configuration the builder was created with.
                _settings = requestBuilder.Settings;
            }

            /// <inheritdoc />
            public ZendaviaApiClientsV2IAdminFeatureFlagsClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.RefitSettings settings)
            {
                // Builds the client from settings alone. No request builder is involved, and only
                // Client and _settings are set.
                Client = client;
                _settings = settings;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagSummary>>> GetFeatureFlags()
            {
                // Settings are read once for the whole call.
                var ______settings = _settings;
                // A GET with no body, so the content and compression steps seen in the POST
                // methods are absent.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/admin/feature-flags", ______settings.UrlResolution));
                // Applies options configured for IAdminFeatureFlagsClient.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAdminFeatureFlagsClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetFeatureFlags");
                // Stores the template next to the method name on the request.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admin/feature-flags");
                // When argument capture is enabled, an empty array is still attached for this
                // parameterless method. Handlers then find a zero-length list rather than a
                // missing property.
                if (______settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // The body type is IReadOnlyList of FeatureFlagSummary, the same type the
                // ApiResponse wraps. bufferResponse is fixed to false for this body-less GET
                // instead of following settings.Buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagSummary>>, global::System.Collections.Generic.IReadOnlyList<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagSummary>>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SetFeatureFlag(
                string name,
                global::Zendavia.Shared.Contracts.FeatureFlags.SetFeatureFlagRequest request)
            {
                // One settings read serves the formatting check, path building, body creation and
                // sending below.
                var ______settings = _settings;
                // Decided once per call. When true, route values are inserted as given and
                // FormatUrlParameter is skipped.
                var ______formattingDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);

                // The pair (21, 27) matches the position of "{name}" in the template:
                // "/admin/feature-flags/" is 21 characters long, and the 6-character placeholder
                // ends just before index 27. With default formatting and name "beta", the segment
                // value is simply "beta". Otherwise FormatUrlParameter receives the empty
                // attribute provider, because this parameter has no attributes, along with the
                // declared type string.
                var ______nameSegment = ((21, 27), ______formattingDefault ? name : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, (object)name, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string)));
                // BuildRequestPath places the segment value at the recorded span, giving
                // "/admin/feature-flags/beta" in the example above. The span wraps the one local
                // tuple passed by reference, so no array is allocated.
                // AllowUnmatchedRouteParameters comes from the settings.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/admin/feature-flags/{name}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ______nameSegment)), ______settings.UrlResolution));
                // The body is serialized after the URI is built. Its buffering choice mirrors the
                // response buffering passed to SendAsync below.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(______settings, request, global::Refit.BodySerializationMethod.Default, !______settings.Buffered);
                // Replaces the freshly created content with the result of the compression step,
                // using mode None.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(______requestMessage.Content, ______settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAdminFeatureFlagsClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SetFeatureFlag");
                // The template keeps "{name}" unfilled, so requests for different flags share one
                // RelativePathTemplate value while their URIs differ.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admin/feature-flags/{name}");
                if (______settings.CaptureMethodArguments)
                {
                    // Both arguments are stored in declared order: the route value first, then the
                    // body DTO.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { name, request });
                }

                // Uses the non-generic IApiResponse with HttpContent as the body type, so no typed
                // deserialization is requested. Unlike the typed methods, trailing headers are not
                // fetched.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: false, bufferResponse: ______settings.Buffered, System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.PreserveAttribute]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2IAuthApiClient : global::Zendavia.ApiClients.V2.IAuthApiClient
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public ZendaviaApiClientsV2IAuthApiClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            /// <inheritdoc />
            public ZendaviaApiClientsV2IAuthApiClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>> GetSession()
            {
                // Settings are read once per call.
                var ______settings = _settings;
                // A fixed GET path with no route values, so no formatting check is needed.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/session", ______settings.UrlResolution));
                // Options are looked up for IAuthApiClient.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAuthApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetSession");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/session");
                // When capture is on, an empty argument array is attached because GetSession takes
                // no parameters.
                if (______settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // The response body is read into UserSessionResponse. Both header sets are
                // fetched, and the response is not buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>, global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>> Login(global::Zendavia.Shared.Contracts.Auth.LoginRequest request)
            {
                // Settings are captured once for the POST below.
                var ______settings = _settings;
                // A POST to a fixed path, with the login DTO carried in the body rather than the
                // URI.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/login", ______settings.UrlResolution));
                // Serializes the LoginRequest as the body. Its streaming flag is the inverse of
                // settings.Buffered.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(______settings, request, global::Refit.BodySerializationMethod.Default, !______settings.Buffered);
                // Wraps the body created on the line above with compression mode None.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(______requestMessage.Content, ______settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAuthApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "Login");
                // A fixed template with no placeholders, identical to the path sent.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/login");
                if (______settings.CaptureMethodArguments)
                {
                    // Only the LoginRequest is captured, and only when capture is enabled.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { request });
                }

                // Returns the same UserSessionResponse type as GetSession and Refresh. Because a
                // body is sent, response buffering follows settings.Buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>, global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: ______settings.Buffered, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>> Refresh()
            {
                // Settings are read once for this call.
                var ______settings = _settings;
                // A POST with no body: no Content is assigned anywhere in this method, so the
                // request goes out without content.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/refresh", ______settings.UrlResolution));
                // Options are applied for IAuthApiClient before sending.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAuthApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "Refresh");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/refresh");
                if (______settings.CaptureMethodArguments)
                {
                    // There are no parameters, so the captured argument list is empty.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // Because there is no request body, bufferResponse is fixed to false rather than
                // following settings.Buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>, global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> Logout()
            {
                // Settings are read once for this call.
                var ______settings = _settings;
                // Another body-less POST to a fixed path.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/auth/logout", ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IAuthApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "Logout");
                // The stored template equals the literal path, since nothing is substituted.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/auth/logout");
                if (______settings.CaptureMethodArguments)
                {
                    // An empty argument array, present only under CaptureMethodArguments.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // Untyped IApiResponse with HttpContent as the body type and no trailing headers,
                // like the other calls here that return no DTO.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: false, bufferResponse: false, System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.PreserveAttribute]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2IFeatureFlagsClient : global::Zendavia.ApiClients.V2.IFeatureFlagsClient
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public ZendaviaApiClientsV2IFeatureFlagsClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            /// <inheritdoc />
            public ZendaviaApiClientsV2IFeatureFlagsClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagResponse>> GetFeatureFlag(
                string featureName)
            {
                // Settings are read once and reused below.
                var ______settings = _settings;
                // Evaluated once, then used for the single route value.
                var ______formattingDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);

                // The pair (15, 28) is the span of "{featureName}": "/feature-flags/" is 15
                // characters, and the 13-character placeholder ends before index 28. Under default
                // formatting, featureName is inserted unchanged.
                var ______featureNameSegment = ((15, 28), ______formattingDefault ? featureName : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, (object)featureName, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string)));
                // BuildRequestPath substitutes featureName into that span. For "dark-mode" the
                // path becomes "/feature-flags/dark-mode" before BuildRelativeUri resolves it
                // against Client.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/feature-flags/{featureName}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ______featureNameSegment)), ______settings.UrlResolution));
                // Options are applied for IFeatureFlagsClient.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IFeatureFlagsClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetFeatureFlag");
                // The template is kept unresolved, so one value covers every feature name.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/feature-flags/{featureName}");
                if (______settings.CaptureMethodArguments)
                {
                    // Captures the raw featureName, not the formatted segment value.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { featureName });
                }

                // The body is read into FeatureFlagResponse, without buffering the response.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagResponse>, global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagGroupResponse>> GetFeatureFlagGroup(
                string groupName)
            {
                // Settings are captured once for the call.
                var ______settings = _settings;
                // Decides whether groupName skips the URL formatter.
                var ______formattingDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);

                // The span (22, 33) locates "{groupName}": "/feature-flags/groups/" is 22
                // characters, and the 11-character placeholder ends before index 33. A non-default
                // formatter receives groupName boxed as object, together with its declared type.
                var ______groupNameSegment = ((22, 33), ______formattingDefault ? groupName : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, (object)groupName, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string)));
                // With groupName "beta", the path built is "/feature-flags/groups/beta".
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("/feature-flags/groups/{groupName}", ______settings.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<((int, int), string)>(in ______groupNameSegment)), ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IFeatureFlagsClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetFeatureFlagGroup");
                // Records the template with "{groupName}" left in place.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/feature-flags/groups/{groupName}");
                if (______settings.CaptureMethodArguments)
                {
                    // Stores the unformatted groupName argument.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { groupName });
                }

                // Deserializes into FeatureFlagGroupResponse. Headers and trailing headers are
                // both requested.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagGroupResponse>, global::Zendavia.Shared.Contracts.FeatureFlags.FeatureFlagGroupResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.PreserveAttribute]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2IZendaviaPlusClient : global::Zendavia.ApiClients.V2.IZendaviaPlusClient
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public ZendaviaApiClientsV2IZendaviaPlusClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            /// <inheritdoc />
            public ZendaviaApiClientsV2IZendaviaPlusClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Entitlements.SubscriptionStatusResponse>> GetSubscriptionStatus()
            {
                // Settings are read once per call.
                var ______settings = _settings;
                // A fixed GET path with no parameters.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/zendavia-plus/status", ______settings.UrlResolution));
                // Options are applied for this interface type.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IZendaviaPlusClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetSubscriptionStatus");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/zendavia-plus/status");
                if (______settings.CaptureMethodArguments)
                {
                    // An empty argument array, since the method takes no parameters.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // The body is read into SubscriptionStatusResponse, and the response is not
                // buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Entitlements.SubscriptionStatusResponse>, global::Zendavia.Shared.Contracts.Entitlements.SubscriptionStatusResponse>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> CancelSubscription()
            {
                // Settings are read once per call.
                var ______settings = _settings;
                // A body-less POST, so no Content is set and no compression step runs.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/zendavia-plus/cancel", ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IZendaviaPlusClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CancelSubscription");
                // Template and path are the same fixed string.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/zendavia-plus/cancel");
                if (______settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // Returns an untyped IApiResponse. Callers inspect status and headers rather than
                // a DTO.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: false, bufferResponse: false, System.Threading.CancellationToken.None);
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.PreserveAttribute]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsV2INotificationsApiClient : global::Zendavia.ApiClients.V2.INotificationsApiClient
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            /// <summary>
            /// A single shared provider marks unreadOnly as a plain query parameter. It is created
            /// once for the class and passed to FormatUrlParameter only when formatting is not the
            /// default.
            /// </summary>
            private static readonly global::System.Reflection.ICustomAttributeProvider ______unreadOnlyAttributeProvider = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof (global::Refit.QueryAttribute), new object[] { new global::Refit.QueryAttribute() });
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public ZendaviaApiClientsV2INotificationsApiClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // Stores the client, then the builder, then the settings the builder exposes.
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            /// <inheritdoc />
            public ZendaviaApiClientsV2INotificationsApiClient(
                global::System.Net.Http.HttpClient client,
                global::Refit.RefitSettings settings)
            {
                // The settings-only path, with no request builder stored.
                Client = client;
                _settings = settings;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Contracts.Notifications.NotificationResponse>>> GetNotifications(bool? unreadOnly)
            {
                // Settings are read once and used by both query formatting and sending.
                var ______settings = _settings;
                // Computed before the query is built, so every key added uses the same formatting
                // decision.
                var ______formattingDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);

                // Starts the query builder from the base path "/notifications". Keys are appended
                // only when added below.
                var ______urlBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder("/notifications", false);
                // A null unreadOnly adds no key at all, so the request goes to plain
                // "/notifications" rather than carrying an empty value.
                if (unreadOnly != null)
                {
                    // With default formatting and unreadOnly true, the value is bool.ToString(),
                    // giving the text "True" under key "unreadOnly". Otherwise the nullable value
                    // goes to FormatUrlParameter with the shared Query attribute provider and type
                    // bool?.
                    ______urlBuilder.AddPreEscapedKey("unreadOnly", ______formattingDefault ? unreadOnly.Value.ToString() : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(______settings, unreadOnly, ______unreadOnlyAttributeProvider, typeof(bool?)), false);
                }

                // Build() produces the path plus any query added above. That result, not the bare
                // template, is resolved against Client.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ______urlBuilder.Build(), ______settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.INotificationsApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GetNotifications");
                // The template is stored without the query string, so calls with and without
                // unreadOnly report the same value.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/notifications");
                if (______settings.CaptureMethodArguments)
                {
                    // Captures unreadOnly as given, including null when no filter was requested.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { unreadOnly });
                }

                // The response body is read into a List of NotificationResponse, without response
                // buffering.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Contracts.Notifications.NotificationResponse>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Contracts.Notifications.NotificationResponse>>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: true, bufferResponse: false, System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> MarkNotificationsRead(
                global::Zendavia.Shared.Contracts.Notifications.MarkNotificationsReadRequest request)
            {
                // Settings are read once per call.
                var ______settings = _settings;
                // A POST to a fixed path, with the read-marking data sent in the body.
                var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/notifications/read", ______settings.UrlResolution));
                // Serializes MarkNotificationsReadRequest. Whether the content is buffered follows
                // the inverse of settings.Buffered.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(______settings, request, global::Refit.BodySerializationMethod.Default, !______settings.Buffered);
                // Reassigns Content with the output of the compression step, using mode None.
                ______requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(______requestMessage.Content, ______settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.INotificationsApiClient));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "MarkNotificationsRead");
                // A fixed template matching the sent path.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/notifications/read");
                if (______settings.CaptureMethodArguments)
                {
                    // Captures only the request DTO, and only when capture is enabled.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(______requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { request });
                }

                // Untyped IApiResponse without trailing headers. Because a body is sent, response
                // buffering follows settings.Buffered.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, fetchHeaders: true, fetchTrailingHeaders: false, bufferResponse: ______settings.Buffered, System.Threading.CancellationToken.None);
            }
        }
    }
}
