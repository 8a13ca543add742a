/*
 * Implements the admin API client interface by turning each method call into one
 * HttpRequestMessage and handing it to GeneratedRequestRunner.SendAsync on the Client property.
 * Every method follows the same sequence: copy the settings into a local, build the path by
 * replacing route placeholders at fixed character ranges, resolve it against the client, attach a
 * body (serialized through CreateBodyContent, or multipart form data for the banner upload), tag
 * the request with its method name, path template and optionally its arguments, then send. The
 * only shared state is the settings field and the client, and neither is changed here, so the
 * methods need no particular calling order. The accept and deny routes return a bare IApiResponse;
 * the others return an ApiResponse wrapping a DTO.
 */
namespace Refit.Implementation;
#nullable disable

using global::System;
using global::System.Net.Http;

/// <summary>
/// Static container for the implementation. The attributes hide it from editor completion and
/// exclude it from code coverage, and the debugger steps over its code.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[global::System.Diagnostics.DebuggerNonUserCode]
[global::RefitInternalGenerated.LormeDor.Preserve]
[global::System.Reflection.Obfuscation(Exclude=true)]
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal static class GeneratedLormeDor
{
    /// <summary>
    /// Private implementation of the admin client interface. Each public method sends exactly one
    /// request through Client and uses the settings held in _settings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::RefitInternalGenerated.LormeDor.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    private sealed class ZendaviaApiClientsIAdminApiClient : global::Zendavia.ApiClients.IAdminApiClient
    {
        /// <summary>
        /// Settings read by every method. They supply the URL-formatting choice,
        /// AllowUnmatchedRouteParameters, UrlResolution, Buffered and CaptureMethodArguments. Each
        /// method copies the field into a local first, so all steps of one call read the same
        /// settings object.
        /// </summary>
        private readonly global::Refit.RefitSettings _settings;

        /// <summary>
        /// The HttpClient passed both to BuildRelativeUri when the request URI is resolved and to
        /// SendAsync when the request is sent.
        /// </summary>
        public HttpClient Client { get; }
        
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AcceptExistingProspectiveExternalProduct(long id, long gameId)
        {
            // POST with two route values and no body. Unlike the single-value methods, this one
            // builds the path in a single call for both formatting modes and picks the formatter
            // separately for each value.
            var ____inputSettings = _settings;
            // When this is true, each route value goes through FormatInvariant. Otherwise it goes
            // through FormatUrlParameter, which receives the settings, the value, an empty
            // attribute provider and typeof(long).
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // The doubled braces in this interpolated string produce literal "{id}" and
            // "{gameId}". Nothing is interpolated here, so the placeholders stay in the template
            // for BuildRequestPath to replace.
            var ____path = $"/admins/prospective-external-products/{{id}}/accept/{{gameId}}";
            var __allowUnmatchedRouteParameters = ____inputSettings.AllowUnmatchedRouteParameters;
            // Ranges are start-inclusive, end-exclusive character offsets into the template.
            // "/admins/" is 8 characters, followed by the 29-character segment and a slash, so
            // "{id}" covers 38 up to 42. After "/accept/", "{gameId}" covers 50 up to 58. Changing
            // the template text without recomputing these offsets would replace the wrong
            // characters.
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, global::Refit.GeneratedRequestRunner.BuildRequestPath(____path, __allowUnmatchedRouteParameters, [((38, 42), ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.FormatInvariant(id) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))), ((50, 58), ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.FormatInvariant(gameId) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, gameId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), ____inputSettings.UrlResolution));

            // Adds the request options configured in settings, using the interface type as the
            // key.
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            // Stores the method name as a request option, so code that handles the message later
            // can tell which call produced it.
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AcceptExistingProspectiveExternalProduct");
            // Stores the unsubstituted template, not the final path, so requests to different ids
            // share the same value here.
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-products/{id}/accept/{gameId}");
            // Arguments are attached only when CaptureMethodArguments is set. Both longs are boxed
            // into the array in declaration order.
            if (____inputSettings.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, gameId });
            }

            // No Content is ever set, so the POST goes out without a body. The response is read as
            // a plain IApiResponse with HttpContent as the body type, throwIfNull is false (every
            // DTO-returning method passes true), and the raw response is not buffered.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: false, bufferRawResponse: false);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DenyProspectiveExternalProviderProduct(long id)
        {
            // POST with a single route value and no body. It follows the same sequence as the
            // other single-id routes.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // In default formatting, the generic BuildRequestPath<long> takes the raw id and one
            // range. Otherwise, the id is first formatted by FormatUrlParameter and passed as a
            // one-item list of range-value pairs. "/admins/" (8) plus the 38-character segment
            // plus a slash puts "{id}" at 47 up to 51.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/prospective-external-provider-products/{id}/deny", ____inputSettings.AllowUnmatchedRouteParameters, (47, 51), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-provider-products/{id}/deny", ____inputSettings.AllowUnmatchedRouteParameters, [((47, 51), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            // The path is already substituted at this point, so this step only resolves it against
            // the client using the configured UrlResolution.
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DenyProspectiveExternalProviderProduct");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-provider-products/{id}/deny");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Only the id is captured, because this call has no other arguments.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id });
            }

            // Same send options as the other no-body routes: a bare IApiResponse, throwIfNull
            // false, and no raw buffering.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: false, bufferRawResponse: false);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AcceptNewProspectiveExternalProviderProduct(long id)
        {
            // POST with one route value and no body. Apart from the final segment, the route
            // matches the deny route.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // The offsets (47, 51) match the deny route because the template text before "{id}" is
            // identical. The final "accept" segment comes after the placeholder, so it does not
            // shift the range.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/prospective-external-provider-products/{id}/accept", ____inputSettings.AllowUnmatchedRouteParameters, (47, 51), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-provider-products/{id}/accept", ____inputSettings.AllowUnmatchedRouteParameters, [((47, 51), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AcceptNewProspectiveExternalProviderProduct");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-provider-products/{id}/accept");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Only the id is captured when argument capture is enabled.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id });
            }

            // Sent without a body. The result is a bare IApiResponse and a missing body is not
            // thrown on.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: false, bufferRawResponse: false);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AcceptExistingProspectiveExternalProviderProduct(long id, long gameId)
        {
            // POST with two route values and no body. It mirrors the first method, but on the
            // provider-products route.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // Doubled braces again leave literal placeholders, so the string passed on still
            // contains "{id}" and "{gameId}".
            var ____path = $"/admins/prospective-external-provider-products/{{id}}/accept/{{gameId}}";
            var __allowUnmatchedRouteParameters = ____inputSettings.AllowUnmatchedRouteParameters;
            // "{id}" covers 47 up to 51, as in the other provider routes. "/accept/" then fills 51
            // to 58, so the 8-character "{gameId}" covers 59 up to 67. Each value is formatted
            // separately according to the formatting flag.
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, global::Refit.GeneratedRequestRunner.BuildRequestPath(____path, __allowUnmatchedRouteParameters, [((47, 51), ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.FormatInvariant(id) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long))), ((59, 67), ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.FormatInvariant(gameId) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, gameId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), ____inputSettings.UrlResolution));

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AcceptExistingProspectiveExternalProviderProduct");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-provider-products/{id}/accept/{gameId}");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Both ids are captured in declaration order.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, gameId });
            }

            // Sent without a body. The result is a bare IApiResponse with throwIfNull false.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: false, bufferRawResponse: false);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>> ApproveReframeRender(long id, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionRequest request)
        {
            // POST with one route value and a request body. It expects a ReframeDecisionResultDto
            // in response.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // "/admins/" (8) plus "reframe/" (8) plus "renders/" (8) puts "{id}" at 24 up to 28.
            // The approve, reject and pull routes all share these offsets.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/reframe/renders/{id}/approve", ____inputSettings.AllowUnmatchedRouteParameters, (24, 28), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/reframe/renders/{id}/approve", ____inputSettings.AllowUnmatchedRouteParameters, [((24, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));
            // The request object is handed to CreateBodyContent with the default serialization
            // method. skipSerialization is the negation of Buffered, so it is false only in
            // buffered mode.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(____inputSettings, request, global::Refit.BodySerializationMethod.Default, skipSerialization: !____inputSettings.Buffered);
            // Runs after the body is created because it wraps or replaces that content.
            // RequestCompression.None is passed, and Content is overwritten with whatever
            // CompressBodyContent returns.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(__requestMessage.Content, ____inputSettings, global::Refit.RequestCompression.None);

            // Request options are added after the body is set. These steps touch only options and
            // properties, not the content.
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ApproveReframeRender");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/renders/{id}/approve");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Both the id and the request object are captured, in declaration order.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request });
            }

            // throwIfNull is true here, unlike the bare-response routes. bufferRawResponse follows
            // Buffered, the same setting that decides skipSerialization for the body.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: ____inputSettings.Buffered);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>> RejectReframeRender(long id, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionRequest request)
        {
            // Same shape as approve: POST to a render id with a decision body, returning the
            // decision result DTO.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // Same offsets (24, 28) as approve, because only the text after "{id}" differs.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/reframe/renders/{id}/reject", ____inputSettings.AllowUnmatchedRouteParameters, (24, 28), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/reframe/renders/{id}/reject", ____inputSettings.AllowUnmatchedRouteParameters, [((24, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));
            // The body is built from the request object, and serialization up front is skipped
            // when Buffered is false.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(____inputSettings, request, global::Refit.BodySerializationMethod.Default, skipSerialization: !____inputSettings.Buffered);
            // Compression is applied to the content just created, with RequestCompression.None.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(__requestMessage.Content, ____inputSettings, global::Refit.RequestCompression.None);

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "RejectReframeRender");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/renders/{id}/reject");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Captures the id and the request object.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request });
            }

            // The typed response uses throwIfNull true, and buffering of the raw response follows
            // Buffered.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: ____inputSettings.Buffered);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>> PullReframeRender(long id, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionRequest request)
        {
            // Same shape as approve and reject, for the pull route.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Post;
            var ____client = Client;
            // The "{id}" range is again 24 up to 28, in both formatting branches.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/reframe/renders/{id}/pull", ____inputSettings.AllowUnmatchedRouteParameters, (24, 28), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/reframe/renders/{id}/pull", ____inputSettings.AllowUnmatchedRouteParameters, [((24, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));
            // The decision request becomes the body, with the same skipSerialization rule as the
            // other body-carrying calls.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(____inputSettings, request, global::Refit.BodySerializationMethod.Default, skipSerialization: !____inputSettings.Buffered);
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(__requestMessage.Content, ____inputSettings, global::Refit.RequestCompression.None);

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PullReframeRender");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/renders/{id}/pull");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Captures the id and the request object when capture is enabled.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request });
            }

            // Returns the decision result DTO wrapper. throwIfNull is true and buffering follows
            // Buffered.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeDecisionResultDto>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: ____inputSettings.Buffered);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>> UpdateKollectionSets(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetRequest> requests)
        {
            // PUT with no route parameters. Because there is nothing to substitute, the formatting
            // flag, BuildRequestPath and AllowUnmatchedRouteParameters are not used.
            var ____inputSettings = _settings;

            // An interpolated string with no holes, so this is just the literal path.
            var ____path = $"/admins/kollection-sets";
            // PUT is chosen directly, and Client is passed without being copied to a local. The
            // path goes to BuildRelativeUri unchanged.
            var __requestMessage = new HttpRequestMessage(HttpMethod.Put, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____path, ____inputSettings.UrlResolution));
            // The whole list is serialized as a single body. An empty list is still passed to
            // CreateBodyContent as is.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(____inputSettings, requests, global::Refit.BodySerializationMethod.Default, skipSerialization: !____inputSettings.Buffered);
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(__requestMessage.Content, ____inputSettings, global::Refit.RequestCompression.None);

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateKollectionSets");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets");
            if (____inputSettings.CaptureMethodArguments)
            {
                // The list object is captured as the only argument.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { requests });
            }

            // Returns an ApiResponse wrapping AdminKollectionSetResponse. throwIfNull is true and
            // buffering follows Buffered.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionSetResponse>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: ____inputSettings.Buffered);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>> UploadKollectionSetBanner(long id, global::Refit.StreamPart file, string type)
        {
            // PUT that uploads a file plus an optional type string as multipart form data to one
            // kollection set.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Put;
            var ____client = Client;
            // "/admins/" (8) plus "kollection-sets/" (16) puts "{id}" at 24 up to 28.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{id}/banner", ____inputSettings.AllowUnmatchedRouteParameters, (24, 28), id) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{id}/banner", ____inputSettings.AllowUnmatchedRouteParameters, [((24, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));
            // A fixed boundary string separates the form parts. This content replaces the
            // serialized-body path used by the other PUT methods.
            var __content = new MultipartFormDataContent("----MyGreatBoundary");
            // A null file adds no file part, and the form is still sent.
            if (file != null)
            {
                // The form field name falls back to "File" only when Name is null, so an empty
                // Name passes through unchanged. The file name falls back to "File" when FileName
                // is null or empty.
                __content.Add(file.ToContent(), file.Name ?? "File", string.IsNullOrEmpty(file.FileName) ? "File" : file.FileName);
            }

            // A null type adds no "Type" part.
            if (type != null)
            {
                // Adds type as a plain string part under the field name "Type".
                __content.Add(new StringContent(type), "Type");
            }

            // The multipart content is set directly and never goes through CompressBodyContent or
            // CreateBodyContent.
            __requestMessage.Content = __content;

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "UploadKollectionSetBanner");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{id}/banner");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Captures the id, the StreamPart and the type string in declaration order.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, file, type });
            }

            // Unlike the other DTO-returning methods, bufferRawResponse is always false here,
            // whatever Buffered is set to. throwIfNull is still true.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>, global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: false);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>> UpdateKollections(long kollectionSetId, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionRequest> response)
        {
            // PUT that sends a list of kollection requests for one kollection set and returns an
            // AdminKollectionResponse wrapper.
            var ____inputSettings = _settings;
            var ____formatUrlParameters = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____inputSettings);
            var ____method = global::System.Net.Http.HttpMethod.Put;
            var ____client = Client;
            // The 17-character "{kollectionSetId}" starts at 24, after "/admins/kollection-sets/",
            // so its range ends at 41.
            var ____path = ____formatUrlParameters ? global::Refit.GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{kollectionSetId}/kollections", ____inputSettings.AllowUnmatchedRouteParameters, (24, 41), kollectionSetId) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{kollectionSetId}/kollections", ____inputSettings.AllowUnmatchedRouteParameters, [((24, 41), global::Refit.GeneratedRequestRunner.FormatUrlParameter(____inputSettings, kollectionSetId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var __requestMessage = new HttpRequestMessage(____method, global::Refit.GeneratedRequestRunner.BuildRelativeUri(____client, ____path, ____inputSettings.UrlResolution));
            // The parameter named response is what becomes the request body. The whole list is
            // serialized under the same skipSerialization rule.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(____inputSettings, response, global::Refit.BodySerializationMethod.Default, skipSerialization: !____inputSettings.Buffered);
            // Compression is applied to the new body with RequestCompression.None.
            __requestMessage.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(__requestMessage.Content, ____inputSettings, global::Refit.RequestCompression.None);

            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, ____inputSettings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateKollections");
            global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{kollectionSetId}/kollections");
            if (____inputSettings.CaptureMethodArguments)
            {
                // Captures the set id and the list in declaration order.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { kollectionSetId, response });
            }

            // throwIfNull is true, and buffering of the raw response follows Buffered.
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>, global::Zendavia.Shared.Dtos.v1.Admins.GamingEvents.AdminKollectionResponse>(Client, __requestMessage, ____inputSettings, expectsBody: true, throwIfNull: true, bufferRawResponse: ____inputSettings.Buffered);
        }
    }
}
