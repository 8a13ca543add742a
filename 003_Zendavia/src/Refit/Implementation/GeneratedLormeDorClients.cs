/*
 * Implements the admin API client interface by turning every call into an HTTP PUT and handing it
 * to the GeneratedRequestRunner helpers, reading the shared Client and _settings throughout. Each
 * method runs the same steps in the same order: expand the route template, resolve it against
 * Client into a relative URI, attach a serialized and compression-wrapped body when the method
 * takes one, add configured options and metadata properties to the request, optionally record the
 * raw arguments, and send. Eight methods return an untyped IApiResponse, while Update and
 * SetReframeHold return an ApiResponse carrying a deserialized DTO.
 */
#nullable disable
namespace Refit.Implementation;

internal static partial class GeneratedLormeDor
{
    private sealed partial class ZendaviaApiClientsIAdminApiClient
        : global::Zendavia.ApiClients.IAdminApiClient
    {
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ReorderKollections(long kollectionSetId, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.ReorderRequest> reorderRequests)
        {
 // The pair (24, 41) is the zero-based span of "{kollectionSetId}" in the template:
 // "/admins/kollection-sets/" is 24 characters, so "{" sits at index 24, and the 17-character
 // placeholder ends just before index 41. Editing the template without recomputing this span would
 // make the substitution land on the wrong characters. The default branch uses the single-value
 // generic overload, and the other branch routes the long through the configured URL parameter
 // formatter with an empty attribute provider.
 var ____path =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
    ? GeneratedRequestRunner.BuildRequestPath<long>("/admins/kollection-sets/{kollectionSetId}/kollections/reorder", _settings.AllowUnmatchedRouteParameters, (24, 41), kollectionSetId)
    : GeneratedRequestRunner.BuildRequestPath("/admins/kollection-sets/{kollectionSetId}/kollections/reorder", _settings.AllowUnmatchedRouteParameters, [((24, 41), GeneratedRequestRunner.FormatUrlParameter(_settings, kollectionSetId,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            // The path must be fully expanded before this point, because BuildRelativeUri combines
            // it with Client according to _settings.UrlResolution. The request message then
            // collects everything attached below until it is sent.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            // The reorder list is serialized with the default body serialization method. The last
            // argument is the inverse of _settings.Buffered, so changing Buffered flips this flag
            // and the Buffered value passed to SendAsync together.
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, reorderRequests, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            // Content is replaced by whatever the compression step returns, so this must follow
            // body creation. It is called with default(RequestCompression) and
            // CompressionLevel.Optimal, and _settings is passed along with them.
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            // Options are looked up against the interface type rather than this implementation
            // class, so options configured for IAdminApiClient reach every method here alike.
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            // The method name and the raw template recorded on the request let handlers later in
            // the pipeline identify the call. Both strings must stay identical to the interface
            // member name and to the template used to build the path above.
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "ReorderKollections");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-sets/{kollectionSetId}/kollections/reorder");
            // Argument capture is opt-in, so when it is off no array is allocated and the request
            // carries no MethodArguments entry.
            if(_settings.CaptureMethodArguments)
            {
                // Arguments are stored in declaration order, with the long boxed as an object.
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { kollectionSetId, reorderRequests });
            }
 // The type arguments ask for an untyped IApiResponse with HttpContent as the content type, so no
 // DTO is produced. CancellationToken.None means the caller cannot cancel the request through this
 // method.
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>> Update(long id, global::Zendavia.Shared.Dtos.v1.Admins.UpdateSolrelioSkinDto dto)
        {
 // "{id}" spans 23 to 27 here. The alternate branch routes the value through the configured URL
 // parameter formatter as a long with no attributes, so custom formatters see the declared type.
 var ____path =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
    ? GeneratedRequestRunner.BuildRequestPath<long>("/admins/solrelio-skins/{id}", _settings.AllowUnmatchedRouteParameters, (23, 27), id)
    : GeneratedRequestRunner.BuildRequestPath("/admins/solrelio-skins/{id}", _settings.AllowUnmatchedRouteParameters, [((23, 27), GeneratedRequestRunner.FormatUrlParameter(_settings, id,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            // This uses the same body steps as the reorder call: dto is serialized with the
            // default method, and the inverse of Buffered sets the last flag.
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, dto, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "Update");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/solrelio-skins/{id}");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, dto });
            }
 // The body is deserialized into SolrelioSkinDto, with failures reported through the ApiResponse
 // rather than thrown. Passing true here is what requests deserialization.
 return  GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>, global::Zendavia.Shared.Dtos.v1.SolrelioSkinDto>(Client, ____request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ValidateProductBuild(long id)
        {
 // "{id}" occupies indexes 23 to 27 here, the same span as in Update, because
 // "/admins/product-builds/" and "/admins/solrelio-skins/" are both 23 characters long.
 var ____path =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
    ? GeneratedRequestRunner.BuildRequestPath<long>("/admins/product-builds/{id}/validate", _settings.AllowUnmatchedRouteParameters, (23, 27), id)
    : GeneratedRequestRunner.BuildRequestPath("/admins/product-builds/{id}/validate", _settings.AllowUnmatchedRouteParameters, [((23, 27), GeneratedRequestRunner.FormatUrlParameter(_settings, id,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            // No body is attached to this PUT, so Content stays unset and the body creation and
            // compression steps are not part of this method.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "ValidateProductBuild");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/product-builds/{id}/validate");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id });
            }
 // With no body, the buffering argument is a literal false instead of _settings.Buffered.
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, false, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> BatchUpdateGamingKeyFeatures(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminUpdateGamingKeyFeatureDto> updates)
        {
            // This template has no route values, so the constant path goes straight to
            // BuildRelativeUri and no path-building step is generated.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/gaming-key-features/batch", _settings.UrlResolution));
            // The whole list becomes one request body, and an empty list is still serialized and
            // sent.
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, updates, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "BatchUpdateGamingKeyFeatures");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/gaming-key-features/batch");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { updates });
            }
 // Like the other untyped calls that carry a body, this passes _settings.Buffered through, and the
 // caller gets only the untyped IApiResponse back.
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateKaiQueries(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.UpdatePremadeKaiQueryDto> queries)
        {
            // This is another fixed path with no placeholders, so only the body varies between
            // calls.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/kai-queries/batch", _settings.UrlResolution));
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, queries, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateKaiQueries");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kai-queries/batch");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { queries });
            }
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateKollectionLists(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KollectionListDto> lists)
        {
            // The path is fixed again, and the lists argument is the sole input, going entirely
            // into the body.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/kollection-lists/batch", _settings.UrlResolution));
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, lists, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateKollectionLists");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-lists/batch");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { lists });
            }
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AssignProductAsVersionOfOtherProduct(long parentId, long versionId)
        {
 // With two route values, the formatting choice is evaluated once and reused for both. Every value
 // goes through the list form of BuildRequestPath instead of the single-value generic overload.
 var ____useDefaultFormatting =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
 // The spans come from "/admins/products/{parentId}/version/{versionId}": "{parentId}" starts at
 // 17 and ends before 27, then "/version/" adds 9 characters, so "{versionId}" runs from 36 to 47.
 // On the default path each value goes to FormatInvariant with a null format; otherwise it goes to
 // the configured formatter typed as long.
 var ____path =  GeneratedRequestRunner.BuildRequestPath("/admins/products/{parentId}/version/{versionId}", _settings.AllowUnmatchedRouteParameters, [
    ((17, 27), ____useDefaultFormatting ? GeneratedRequestRunner.FormatInvariant(parentId, null) : GeneratedRequestRunner.FormatUrlParameter(_settings, parentId,  GeneratedParameterAttributeProvider.Empty, typeof(long))),
    ((36, 47), ____useDefaultFormatting ? GeneratedRequestRunner.FormatInvariant(versionId, null) : GeneratedRequestRunner.FormatUrlParameter(_settings, versionId,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            // Only the two IDs in the URL drive this PUT, and nothing is placed in the body.
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "AssignProductAsVersionOfOtherProduct");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/{parentId}/version/{versionId}");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { parentId, versionId });
            }
 // This call has no body, like ValidateProductBuild, so buffering is passed as a literal false.
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, false, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateProductLink(long productId, long id, global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkRequest request)
        {
 var ____useDefaultFormatting =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings);
 // "{productId}" spans 17 to 28, and after the 15-character "/product-links/" segment, "{id}"
 // spans 43 to 47. Recompute both spans together if the template changes, because the second
 // offset depends on the length of the first placeholder.
 var ____path =  GeneratedRequestRunner.BuildRequestPath("/admins/products/{productId}/product-links/{id}", _settings.AllowUnmatchedRouteParameters, [
    ((17, 28), ____useDefaultFormatting ? GeneratedRequestRunner.FormatInvariant(productId, null) : GeneratedRequestRunner.FormatUrlParameter(_settings, productId,  GeneratedParameterAttributeProvider.Empty, typeof(long))),
    ((43, 47), ____useDefaultFormatting ? GeneratedRequestRunner.FormatInvariant(id, null) : GeneratedRequestRunner.FormatUrlParameter(_settings, id,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            // Here the body comes from the third argument, while the first two only fill the path.
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, request, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateProductLink");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/{productId}/product-links/{id}");
            if(_settings.CaptureMethodArguments)
            {
                // All three arguments are captured in declaration order, including the body
                // object.
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { productId, id, request });
            }
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateVisibilityRequest(long id, global::Zendavia.Models.VisibilityRequest visibilityRequest)
        {
 // The template begins with "/admin/", 7 characters, and the 20-character "visibility_requests/"
 // segment follows it, so the "{id}" span starts at 27 and ends before 31.
 var ____path =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
    ? GeneratedRequestRunner.BuildRequestPath<long>("/admin/visibility_requests/{id}", _settings.AllowUnmatchedRouteParameters, (27, 31), id)
    : GeneratedRequestRunner.BuildRequestPath("/admin/visibility_requests/{id}", _settings.AllowUnmatchedRouteParameters, [((27, 31), GeneratedRequestRunner.FormatUrlParameter(_settings, id,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            // VisibilityRequest comes from the Models namespace rather than the shared DTOs, but
            // it goes through the same default body serialization and compression steps.
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, visibilityRequest, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateVisibilityRequest");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admin/visibility_requests/{id}");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, visibilityRequest });
            }
 return  GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>> SetReframeHold(long id, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldRequest request)
        {
 // "/admins/reframe/sources/" is 24 characters, which puts the "{id}" span at 24 to 28.
 var ____path =  GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
    ? GeneratedRequestRunner.BuildRequestPath<long>("/admins/reframe/sources/{id}/hold", _settings.AllowUnmatchedRouteParameters, (24, 28), id)
    : GeneratedRequestRunner.BuildRequestPath("/admins/reframe/sources/{id}/hold", _settings.AllowUnmatchedRouteParameters, [((24, 28), GeneratedRequestRunner.FormatUrlParameter(_settings, id,  GeneratedParameterAttributeProvider.Empty, typeof(long)))]);
            var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, GeneratedRequestRunner.BuildRelativeUri(Client, ____path, _settings.UrlResolution));
            ____request.Content = GeneratedRequestRunner.CreateBodyContent(_settings, request, global::Refit.BodySerializationMethod.Default, !_settings.Buffered);
            ____request.Content = GeneratedRequestRunner.CompressBodyContent(____request.Content, _settings, default(global::Refit.RequestCompression), global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(____request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "SetReframeHold");
            GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reframe/sources/{id}/hold");
            if(_settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request });
            }
 // This call deserializes into ReframeHoldResultDto, and both generic arguments must name the same
 // result type as the method's return type. If the return type changes, update both places
 // together.
 return  GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>, global::Zendavia.Shared.Dtos.v1.Admins.Reframe.ReframeHoldResultDto>(Client, ____request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);

        }
    }


}
