/*
 * Turns each call on the admin API client interface into one HTTP request and hands it to
 * GeneratedRequestRunner.SendAsync. Every method follows the same order: read the shared _settings
 * field, build either a filled-in route path or a path plus query string, wrap it in an
 * HttpRequestMessage for DELETE or GET resolved against the shared Client, attach configured
 * options and the method name and template, optionally attach the raw arguments, then send. Five
 * methods issue DELETE and six issue GET. Four of the DELETE methods return a bare IApiResponse,
 * while the rest deserialize a typed body inside ApiResponse.
 */
#pragma warning disable
using Refit;
using RefitInternalGenerated.LormeDor;

namespace Refit.Implementation {
    internal static partial class GeneratedLormeDor {
        private sealed partial class ZendaviaApiClientsIAdminApiClient : global::Zendavia.ApiClients.IAdminApiClient {
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteKaiQuery(long id)
            {
                var ______arguments_id = id;
                // _settings is read once into a local, so every later step of this call sees the
                // same settings object even if the field is reassigned meanwhile. Those steps are
                // path formatting, URL resolution, options, argument capture and sending.
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // When default formatting applies, the generic overload formats the long itself.
                // Otherwise the value goes through FormatUrlParameter with the settings and an
                // empty attribute provider, so a custom formatter decides its text. Both branches
                // pass the pair (20, 24), which is the character span of {id} in the template:
                // '/admins/kai-queries/' fills positions 0 to 19, so '{' sits at 20 and '}' at 23,
                // with 24 as the exclusive end. The span has to be kept in step with the template
                // string if either is edited.
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kai-queries/{id}", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(20, 24), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/kai-queries/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((20, 24), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                // The request is a DELETE with no content. BuildRelativeUri combines the filled-in
                // path with the shared Client according to the UrlResolution setting, so no host
                // appears in the path itself.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                // Settings-level request options are applied first, passing the IAdminApiClient
                // type, and the call-specific properties below are added on top of them.
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The method name and the unfilled template are attached as request properties, so
                // code that inspects the request later can tell which call and route produced it
                // without parsing the final URL.
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(DeleteKaiQuery));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kai-queries/{id}");
                // Argument capture is opt-in. Only when CaptureMethodArguments is set does the
                // call box id into a new object array and attach it under MethodArguments;
                // otherwise no array is allocated.
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                // SendAsync is typed to IApiResponse with HttpContent as the body type. Its second
                // flag is false here, as in every method of this client that returns a bare
                // IApiResponse. CancellationToken.None is passed because the method signature
                // takes no token.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______request, ______requestSettings, true, false, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteKollectionList(long id)
            {
                var ______arguments_id = id;
                // The single read of _settings works as in DeleteKaiQuery; this method differs
                // from it only in its template and placeholder span.
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // Span (25, 29): '/admins/' is 8 characters and 'kollection-lists/' is 17, so '{'
                // is at 25 and the four-character '{id}' ends before 29.
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-lists/{id}", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(25, 29), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-lists/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((25, 29), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(DeleteKollectionList));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-lists/{id}");
                if (______requestSettings.CaptureMethodArguments)
                {
                    // The captured array holds just the one boxed id.
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                // The flags match the other bare-IApiResponse deletes, and the body type argument
                // is HttpContent rather than a model type.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______request, ______requestSettings, true, false, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteProductLink(long productId, long id)
            {
                // Two route values are copied, and they are listed below in the same order as
                // their placeholders appear in the template.
                var ______arguments_productId = productId;
                var ______arguments_id = id;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // With two placeholders, both branches use the list overload of BuildRequestPath.
                // The default branch formats each long with FormatInvariant, and the other branch
                // uses FormatUrlParameter. Spans: '{productId}' starts at 17, after
                // '/admins/products/', and is 11 characters long, giving (17, 28). '{id}' starts
                // at 43, after '/product-links/', and ends before 47.
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/products/{productId}/product-links/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((17, 28), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<long>(______arguments_productId, null)), new((43, 47), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<long>(______arguments_id, null))]) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/products/{productId}/product-links/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((17, 28), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_productId, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long))), new((43, 47), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(DeleteProductLink));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/{productId}/product-links/{id}");
                if (______requestSettings.CaptureMethodArguments)
                {
                    // Both arguments are captured in parameter order, productId first.
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [productId, id]);
                }
                
                // This method sends like the other bare deletes, with the same flags and no
                // cancellation token.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______request, ______requestSettings, true, false, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteStoreFilter(long id)
            {
                var ______arguments_id = id;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // The template segment 'admin-store-filter' is 18 characters, so after '/admins/'
                // and the following slash the placeholder starts at 27 and its span is (27, 31).
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/admin-store-filter/{id}", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(27, 31), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/admin-store-filter/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((27, 31), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // nameof keeps the recorded method name in step if the method is renamed.
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(DeleteStoreFilter));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/admin-store-filter/{id}");
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______request, ______requestSettings, true, false, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>> ClearReframeHold(long id)
            {
                var ______arguments_id = id;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // The placeholder sits mid-path: '/admins/reframe/sources/' is 24 characters, so
                // '{id}' spans (24, 28), and '/hold' follows it unchanged.
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/reframe/sources/{id}/hold", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(24, 28), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/reframe/sources/{id}/hold", ______requestSettings.AllowUnmatchedRouteParameters, [new((24, 28), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                // This is a DELETE, but unlike the four delete methods above it expects a typed
                // response body.
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(ClearReframeHold));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/sources/{id}/hold");
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                // The body type here is ReframeHoldResultDto, and the second flag is true, as in
                // every method whose result is ApiResponse of a model. The first and third flags
                // match all other methods.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.Admins.FullAccount>>> GetAccounts(string query)
            {
                var ______arguments_query = query;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // There are no route placeholders, so the builder starts from the fixed path and
                // collects query pairs. The false passed with it is also passed by every
                // query-building method here.
                var ______queryValues = new GeneratedQueryStringBuilder("/admins/accounts", false);
                // A null query adds no 'query' pair at all.
                if (______arguments_query is not null)
                {
                    // The key is added through AddPreEscapedKey with the literal 'query'. Under
                    // default formatting the string is passed as is. Otherwise FormatUrlParameter
                    // receives it with the ______queryAttributeProvider field and typeof(string),
                    // so a custom formatter decides its text.
                    ______queryValues.AddPreEscapedKey("query", ______usesDefaultUrlParameterFormatting ? ______arguments_query : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_query, ______queryAttributeProvider, typeof(string)), false);
                }
                // Build is called once, after all pairs are added. Its result takes the place of
                // the route path in BuildRelativeUri.
                var ______builtQuery = ______queryValues.Build();
                
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______builtQuery, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetAccounts));
                // The recorded template is the bare path without any query string, because query
                // values come from arguments rather than from the template.
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/accounts");
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [query]);
                }
                
                // ObservableCollection of FullAccount is the body type, returned inside
                // ApiResponse like the other typed results.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.Admins.FullAccount>>, global::System.Collections.ObjectModel.ObservableCollection<global::Zendavia.Models.Admins.FullAccount>>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>> GetKollectionSet(long id)
            {
                var ______arguments_id = id;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // This has the same shape as the delete methods, but uses GET.
                // '/admins/kollection-sets/' is 24 characters, so '{id}' spans (24, 28).
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{id}", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(24, 28), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{id}", ______requestSettings.AllowUnmatchedRouteParameters, [new((24, 28), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetKollectionSet));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{id}");
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                // The body is deserialized as AdminKollectionSetResponse.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KollectionSetDto>> GetKollectionSetPreview(long id)
            {
                var ______arguments_id = id;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // This shares the (24, 28) span with GetKollectionSet because both templates start
                // with the same '/admins/kollection-sets/' prefix. The '/preview' suffix comes
                // after the span and is left as is.
                var ______path = global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings) ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{id}/preview", ______requestSettings.AllowUnmatchedRouteParameters, new global::System.ValueTuple<int, int>(24, 28), ______arguments_id) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{id}/preview", ______requestSettings.AllowUnmatchedRouteParameters, [new((24, 28), global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_id, global::RefitInternalGenerated.LormeDor.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetKollectionSetPreview));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{id}/preview");
                if (______requestSettings.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [id]);
                }
                
                // Unlike GetKollectionSet, the body type here is KollectionSetDto from the v1
                // DTOs, not the admin response type.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KollectionSetDto>, global::Zendavia.Shared.Dtos.v1.KollectionSetDto>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>> GetEnabledKollectionSets(bool? isMobile)
            {
                var ______arguments_isMobile = isMobile;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                var ______queryValues = new GeneratedQueryStringBuilder("/admins/kollection-sets/enabled", false);
                // The property pattern unwraps the nullable bool. A null value skips the key
                // entirely, while true or false binds _isMobile as a plain bool.
                if (______arguments_isMobile is { } _isMobile)
                {
                    // Default formatting uses bool.ToString(), which yields 'True' or 'False' with
                    // a capital letter, so isMobile = true gives the value 'True'. The custom
                    // branch passes typeof(bool?) and the ______isMobileAttributeProvider field.
                    ______queryValues.AddPreEscapedKey("isMobile", ______usesDefaultUrlParameterFormatting ? _isMobile.ToString() : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, _isMobile, ______isMobileAttributeProvider, typeof(bool?)), false);
                }
                var ______builtQuery = ______queryValues.Build();
                
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______builtQuery, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetEnabledKollectionSets));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/enabled");
                if (______requestSettings.CaptureMethodArguments)
                {
                    // The captured array holds the original nullable value, so a null isMobile is
                    // recorded as null even though no query key was added for it.
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [isMobile]);
                }
                
                // The result is a List of AdminKollectionSetResponse wrapped in ApiResponse.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>> GetKollectionSetsForPlatform(bool isMobile)
            {
                var ______arguments_isMobile = isMobile;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                var ______queryValues = new GeneratedQueryStringBuilder("/admins/kollection-sets/by-platform", false);
                // isMobile is a non-nullable bool here, so there is no null check and the key is
                // always added, including the value 'False'. This method uses its own attribute
                // provider field, ______isMobileAttributeProvider0, together with typeof(bool).
                ______queryValues.AddPreEscapedKey("isMobile", ______usesDefaultUrlParameterFormatting ? ______arguments_isMobile.ToString() : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______arguments_isMobile, ______isMobileAttributeProvider0, typeof(bool)), false);
                var ______builtQuery = ______queryValues.Build();
                
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______builtQuery, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetKollectionSetsForPlatform));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/by-platform");
                if (______requestSettings.CaptureMethodArguments)
                {
                    // Capturing boxes the bool into the object array.
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [isMobile]);
                }
                
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>> GetKollectionSetsPaginated(global::Zendavia.Shared.Dtos.v1.PaginationQuery paginationQuery, bool? isMobile)
            {
                // Query values come from two sources: the members of a PaginationQuery object and
                // a separate optional isMobile flag.
                var ______arguments_paginationQuery = paginationQuery;
                var ______arguments_isMobile = isMobile;
                var ______requestSettings = _settings;
                var ______usesDefaultUrlParameterFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______requestSettings);
                // Pairs are appended in code order, PaginationQuery members first and isMobile
                // last, and that is the order in which they reach Build.
                var ______queryValues = new GeneratedQueryStringBuilder("/admins/kollection-sets", false);
                // A null paginationQuery adds none of its members. Otherwise each member below is
                // considered in turn.
                if (______arguments_paginationQuery is { } _paginationQuery)
                {
                    var ______pageNumber = _paginationQuery.PageNumber;
                    // Keys come from BuildQueryKey, called with the settings and the member name
                    // ('PageNumber' via nameof), and are added with Add rather than
                    // AddPreEscapedKey. Under default formatting the int goes through
                    // FormatInvariant, so PageNumber = 3 gives '3'.
                    ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.PageNumber), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<int>(______pageNumber, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______pageNumber, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ______pageSize = _paginationQuery.PageSize;
                    // PageSize is an int and is always added when the query object exists, even
                    // when its value is 0.
                    ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.PageSize), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<int>(______pageSize, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______pageSize, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ______lastSeenValue = _paginationQuery.LastSeenValue;
                    // LastSeenValue is a string, and only a null value skips it. Under default
                    // formatting it is passed through unchanged.
                    if (______lastSeenValue is not null)
                    {
                        ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.LastSeenValue), null, null), ______usesDefaultUrlParameterFormatting ? ______lastSeenValue : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______lastSeenValue, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    
                    // LastSeenDate is a nullable DateTime. The pattern unwraps it so that only a
                    // present value is formatted, through FormatInvariant<DateTime> in the default
                    // branch.
                    if (_paginationQuery.LastSeenDate is { } ______lastSeenDate)
                    {
                        ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.LastSeenDate), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<global::System.DateTime>(______lastSeenDate, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______lastSeenDate, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    
                    // LastSeenId follows the same rule as a nullable long: an absent value
                    // produces no key.
                    if (_paginationQuery.LastSeenId is { } ______lastSeenId)
                    {
                        ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.LastSeenId), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<long>(______lastSeenId, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______lastSeenId, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    
                    var ______orderByColumn = _paginationQuery.OrderByColumn;
                    // OrderByColumn, like LastSeenValue, is a string sent as is under default
                    // formatting and skipped only when null.
                    if (______orderByColumn is not null)
                    {
                        ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.OrderByColumn), null, null), ______usesDefaultUrlParameterFormatting ? ______orderByColumn : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______orderByColumn, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    }
                    
                    var ______ascending = _paginationQuery.Ascending;
                    // Ascending is a plain bool and is always added. Default formatting uses
                    // ToString, so true becomes 'True'.
                    ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.Ascending), null, null), ______usesDefaultUrlParameterFormatting ? ______ascending.ToString() : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______ascending, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ______totalPages = _paginationQuery.TotalPages;
                    // TotalPages and then TotalCount are int members formatted the same way as
                    // PageNumber. Both are always added when the query object exists.
                    ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.TotalPages), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<int>(______totalPages, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______totalPages, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                    var ______totalCount = _paginationQuery.TotalCount;
                    ______queryValues.Add(global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildQueryKey(______requestSettings, nameof(_paginationQuery.TotalCount), null, null), ______usesDefaultUrlParameterFormatting ? global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatInvariant<int>(______totalCount, null) : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, ______totalCount, ______paginationQueryAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.PaginationQuery)), false);
                }
                
                // isMobile is handled outside the PaginationQuery block, so it is added even when
                // paginationQuery is null. It uses a literal key via AddPreEscapedKey and a third
                // attribute provider field, ______isMobileAttributeProvider1.
                if (______arguments_isMobile is { } _isMobile)
                {
                    ______queryValues.AddPreEscapedKey("isMobile", ______usesDefaultUrlParameterFormatting ? _isMobile.ToString() : global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.FormatUrlParameter(______requestSettings, _isMobile, ______isMobileAttributeProvider1, typeof(bool?)), false);
                }
                // The finished query string is built once here, after both sources have
                // contributed their pairs.
                var ______builtQuery = ______queryValues.Build();
                
                var ______request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.BuildRelativeUri(Client, ______builtQuery, ______requestSettings.UrlResolution));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddConfiguredRequestOptions(______request, ______requestSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.MethodName, nameof(GetKollectionSetsPaginated));
                // As with the other query methods, the recorded template is the bare path without
                // the query string.
                global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<string>(______request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets");
                if (______requestSettings.CaptureMethodArguments)
                {
                    // The captured array holds the PaginationQuery reference itself, not the
                    // flattened values sent as query pairs.
                    global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.AddRequestProperty<object[]>(______request, global::Refit.HttpRequestMessageOptions.MethodArguments, [paginationQuery, isMobile]);
                }
                
                // The body is a PaginationDto of AdminKollectionSetResponse, sent with the same
                // flags as the other typed GET methods.
                return global::RefitInternalGenerated.LormeDor.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>, global::Zendavia.Shared.Dtos.v1.PaginationDto<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>>(Client, ______request, ______requestSettings, true, true, false, global::System.Threading.CancellationToken.None);
            }
        }
    }
}
