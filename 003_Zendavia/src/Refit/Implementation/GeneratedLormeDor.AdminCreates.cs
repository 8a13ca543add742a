/*
 * Implements the POST calls of IAdminApiClient. Each method turns its arguments into an
 * HttpRequestMessage and hands it to GeneratedRequestRunner.SendAsync, using the Client and
 * _settings members that every method reads. Every method follows the same order: build the URI by
 * filling route placeholders or adding a query string, attach the body (a serialized DTO, a
 * multipart form, or nothing), set any headers, add the configured options, the method name and
 * the path template, optionally capture the arguments, and send. Methods that return
 * ApiResponse<T> pass a typed body, while those that return IApiResponse use HttpContent as the
 * body type. Every send passes CancellationToken.None, so callers cannot cancel these requests
 * through this interface.
 */
namespace Refit.Implementation
{
    static partial class GeneratedLormeDor
    {
        sealed partial class ZendaviaApiClientsIAdminApiClient
            : global::Zendavia.ApiClients.IAdminApiClient
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>> CreateProductBuild(global::Zendavia.Shared.Dtos.v1.Admins.AdminCreateProductBuildDto createDto)
            {
                // The route has no placeholders, so the fixed string goes straight to
                // BuildRelativeUri without BuildRequestPath. Client is combined with it according
                // to _settings.UrlResolution.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/product-builds", _settings.UrlResolution));
                // The DTO becomes the body with BodySerializationMethod.Serialized, so the
                // serializer held in the settings produces the payload. The last argument is the
                // negation of _settings.Buffered, the same setting that is later given to
                // SendAsync.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.AdminCreateProductBuildDto>(_settings, createDto, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                // Content is replaced by whatever CompressBodyContent returns, so any later step
                // must read ___request.Content and not keep an earlier reference. The mode
                // requested here is RequestCompression.None, with the Optimal level passed
                // alongside.
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                // Options are looked up by typeof(IAdminApiClient). Every method in this class
                // uses that same type, whatever its route.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The C# method name is stored as a request option, so handlers further down the
                // HttpClient pipeline can tell which client call built this request.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateProductBuild");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/product-builds");
                // Arguments are captured only when the settings ask for it. With the setting off,
                // no array is allocated at all.
                if (_settings.CaptureMethodArguments)
                {
                    // The array lists parameters in declaration order. Here that is just
                    // createDto.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { createDto });
                }

                // Uses the typed send: ApiResponse<AdminProductBuildDto> is the wrapper and
                // AdminProductBuildDto is the body type the reply is read into. Buffering follows
                // _settings.Buffered.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>, global::Zendavia.Shared.Dtos.v1.Admins.AdminProductBuildDto>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>> SaveAdminGameFilter(global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto filter)
            {
                // Same shape as CreateProductBuild: a fixed path with no placeholders and a single
                // DTO body.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/admin-game-filters", _settings.UrlResolution));
                // A null filter is still passed to CreateBodyContent. What is sent for it then
                // depends on the configured serializer.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>(_settings, filter, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The stored name must match the C# method name, not the route. If the method is
                // renamed and this string is not, the two disagree in the request metadata.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "SaveAdminGameFilter");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/admin-game-filters");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { filter });
                }

                // The reply is read as AdminGameFilterDto, the same type that was posted.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>, global::Zendavia.Shared.Dtos.v1.Admins.AdminGameFilterDto>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SaveFeaturedGames(global::Zendavia.Shared.Dtos.v1.Admins.CreateFeaturedGameDto[] featureGames, long countryId, long languageId)
            {
                // The whole featureGames array becomes the body. countryId and languageId do not
                // appear in the path or the body.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/featured-games", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.CreateFeaturedGameDto[]>(_settings, featureGames, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                // Each long becomes a header value through ToString, so a countryId of 42 yields
                // "X-Country-Id: 42". Whether the header is validated follows
                // _settings.ValidateHeaders.
                global::Refit.GeneratedRequestRunner.SetHeader(___request, "X-Country-Id", countryId.ToString(), _settings.ValidateHeaders);
                // The language id uses the same conversion and validation as the country id. For
                // example, languageId 7 is sent as "X-Language-Id: 7".
                global::Refit.GeneratedRequestRunner.SetHeader(___request, "X-Language-Id", languageId.ToString(), _settings.ValidateHeaders);

                // The headers are already set before the options and metadata are added, which
                // keeps the body, then headers, then metadata order used throughout.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "SaveFeaturedGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/featured-games");
                if (_settings.CaptureMethodArguments)
                {
                    // The captured array holds three entries in parameter order, and the two longs
                    // are boxed. For example: { featureGames, 42L, 7L }.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { featureGames, countryId, languageId });
                }

                // Returns IApiResponse with HttpContent as the body type and false in the second
                // flag, unlike the typed methods. No DTO is read from the reply, but the caller
                // still receives the response status and headers.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.Admins.AdminKaiQuery>> CreateKaiQuery(global::Zendavia.Shared.Dtos.v1.Admins.CreatePremadeKaiQueryDto query)
            {
                // The posted type, CreatePremadeKaiQueryDto, differs from the response type,
                // AdminKaiQuery, which comes from the Models namespace rather than the Dtos one.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/kai-queries", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.CreatePremadeKaiQueryDto>(_settings, query, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKaiQuery");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kai-queries");
                if (_settings.CaptureMethodArguments)
                {
                    // Only query is captured, since it is the sole parameter.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { query });
                }

                // The reply is read into AdminKaiQuery through the typed send, and buffering
                // follows the settings.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Models.Admins.AdminKaiQuery>, global::Zendavia.Models.Admins.AdminKaiQuery>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>> UploadKaiQueryImage(long id, global::Refit.StreamPart? file, string? type)
            {
                // "/admins/kai-queries/" is 20 characters long. So "{" is at index 20, "}" is at
                // 23, and the pair (20, 24) marks "{id}" up to just past its closing brace. With
                // default formatting the raw long is passed. Otherwise FormatUrlParameter first
                // turns id into text, using the settings, an empty attribute provider and
                // typeof(long). If the template text changes, these numbers must change with it.
                var ___request = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
                    ? new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kai-queries/{id}/image", _settings.AllowUnmatchedRouteParameters,
                                                                                                                           (20, 24), // {id}
                                                                                                                           id), _settings.UrlResolution))
                    : new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kai-queries/{id}/image", _settings.AllowUnmatchedRouteParameters, [(((int Start, int Length))(20, 24), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), _settings.UrlResolution));
                // The body is multipart form data with the fixed boundary "----MyGreatBoundary",
                // so every upload separates its parts with that same string.
                var ___content = new global::System.Net.Http.MultipartFormDataContent("----MyGreatBoundary");
                // A null file adds no part at all. The form can then carry only the Type field, or
                // be empty when type is also null.
                if (file is not null)
                {
                    // The StreamPart is cast to MultipartItem to reach ToContent, Name and
                    // FileName. The field name falls back to "File" when Name is null. The file
                    // name falls back to "File" when FileName is null or empty. For example, a
                    // part with Name null and FileName "a.png" is sent as field "File" with file
                    // name "a.png".
                    ___content.Add(((global::Refit.MultipartItem)file).ToContent(), ((global::Refit.MultipartItem)file).Name ?? "File", global::System.String.IsNullOrEmpty(((global::Refit.MultipartItem)file).FileName) ? "File" : ((global::Refit.MultipartItem)file).FileName);
                }
                // Type is added only when it is not null. An empty string still produces a "Type"
                // part with empty text.
                if (type != null)
                {
                    ___content.Add(new global::System.Net.Http.StringContent(type), "Type");
                }
                // The multipart content is attached as it is, without the CreateBodyContent and
                // CompressBodyContent steps that the DTO bodies go through.
                ___request.Content = ___content;

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "UploadKaiQueryImage");
                // The stored template keeps "{id}" rather than the filled value, so for id 5 this
                // property still reads "/admins/kai-queries/{id}/image" while the URI is built
                // from the value.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kai-queries/{id}/image");
                if (_settings.CaptureMethodArguments)
                {
                    // The null-forgiving operators only silence nullable analysis. A missing file
                    // or type still goes into the array as null, next to the boxed id.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, file!, type! });
                }

                // Unlike the DTO methods, the buffering argument here is the literal false rather
                // than _settings.Buffered.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>, global::Zendavia.Shared.Dtos.v1.FileUploadResponseDto>(Client, ___request, _settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.Admins.AdminKollectionList>> CreateKollectionList(global::Zendavia.Shared.Dtos.v1.Admins.CreateKollectionListDto list, bool isMobile)
            {
                // The path has no placeholders but does carry a query string. A
                // GeneratedQueryStringBuilder starts from "/admins/kollection-lists" and collects
                // the isMobile pair before the URI is built.
                var ___queryContainer = new global::Refit.GeneratedQueryStringBuilder("/admins/kollection-lists", false);
                if (global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings))
                {
                    // With default formatting, bool.ToString is used, which gives "True" or
                    // "False" with a capital first letter.
                    ___queryContainer.AddPreEscapedKey("isMobile", isMobile.ToString(), false);
                }
                else
                {
                    // A custom formatter gets the value, the attribute-provider field held for
                    // isMobile, and typeof(bool). The route-placeholder methods here pass
                    // GeneratedParameterAttributeProvider.Empty instead.
                    ___queryContainer.AddPreEscapedKey("isMobile", global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, isMobile, ______isMobileAttributeProvider5, typeof(bool)), false);
                }
                // Build() runs only after the pair has been added, so the URI includes isMobile.
                // The template stored below is the bare path with no query string.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___queryContainer.Build(), _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.CreateKollectionListDto>(_settings, list, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKollectionList");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-lists");
                if (_settings.CaptureMethodArguments)
                {
                    // Both the body list and the query flag are captured, in parameter order, with
                    // isMobile boxed.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { list, isMobile });
                }

                // The reply is read into AdminKollectionList through the typed send.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Models.Admins.AdminKollectionList>, global::Zendavia.Models.Admins.AdminKollectionList>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> CreateKollectionListGames(long id, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.CreateKollectionGameDto> games)
            {
                // "/admins/kollection-games/by-list/" is 33 characters long, so "{id}" spans
                // indices 33 to 36 and the pair (33, 37) marks it. Both branches give
                // BuildRequestPath the same span and differ only in how id becomes text.
                var ___request = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
                    ? new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-games/by-list/{id}", _settings.AllowUnmatchedRouteParameters,
                                                                                                                           (33, 37), // {id}
                                                                                                                           id), _settings.UrlResolution))
                    : new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/kollection-games/by-list/{id}", _settings.AllowUnmatchedRouteParameters, [(((int Start, int Length))(33, 37), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), _settings.UrlResolution));
                // id goes only into the path and games only into the body. The generic List is
                // serialized as a single payload.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.CreateKollectionGameDto>>(_settings, games, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateKollectionListGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/kollection-games/by-list/{id}");
                if (_settings.CaptureMethodArguments)
                {
                    // id is boxed ahead of the list, matching parameter order.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, games });
                }

                // The untyped send with HttpContent as the body type, so the caller gets the
                // status but no parsed DTO.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkResponse>> CreateProductLink(long productId, global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkRequest request)
            {
                // "/admins/products/" is 17 characters long and "{productId}" is 11, so the span
                // (17, 28) runs from the opening brace to just past the closing one. The
                // placeholder name must match the productId parameter that fills it.
                var ___request = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
                    ? new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/products/{productId}/product-links", _settings.AllowUnmatchedRouteParameters,
                                                                                                                           (17, 28), // {productId}
                                                                                                                           productId), _settings.UrlResolution))
                    : new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/products/{productId}/product-links", _settings.AllowUnmatchedRouteParameters, [(((int Start, int Length))(17, 28), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, productId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), _settings.UrlResolution));
                // The parameter named request is the DTO body. ___request, with its underscores,
                // is the HttpRequestMessage, and the prefix keeps the two names from clashing.
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkRequest>(_settings, request, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateProductLink");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/products/{productId}/product-links");
                if (_settings.CaptureMethodArguments)
                {
                    // productId is boxed and placed before the request DTO, in declaration order.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { productId, request });
                }

                // The reply is read into AdminProductLinkResponse, a different type from the
                // posted AdminProductLinkRequest.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkResponse>, global::Zendavia.Shared.Dtos.v1.Admins.ProductLinks.AdminProductLinkResponse>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ReseedDatabase()
            {
                // There are no parameters and no body: this is a bare POST to "/admins/reseeds".
                // Content stays unset, and there is no CreateBodyContent or CompressBodyContent
                // step.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/reseeds", _settings.UrlResolution));

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "ReseedDatabase");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/reseeds");
                if (_settings.CaptureMethodArguments)
                {
                    // With capture on, the array is empty rather than null, so a reader of
                    // MethodArguments still finds an array for this call.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
                }

                // With no body, the buffering argument is the literal false, and the reply goes
                // through the untyped HttpContent path.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>> SaveStoreFilter(global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto filter)
            {
                // Posts an AccountGameFilterDto from the Accounts namespace to an admin route.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/admin-store-filter", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>(_settings, filter, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "SaveStoreFilter");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/admin-store-filter");
                if (_settings.CaptureMethodArguments)
                {
                    // The single filter is the only captured argument.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { filter });
                }

                // The reply is read back as AccountGameFilterDto, the same type that was posted.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>> GetFilteredGames(global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto filters)
            {
                // The filter travels in a POST body. "/games/filter" is the only route in this
                // class that does not start with "/admins".
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/games/filter", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>(_settings, filters, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetFilteredGames");
                // The template stored is "/games/filter", while the options above are still keyed
                // by IAdminApiClient, because that lookup depends on the interface type, not on
                // the path.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/games/filter");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { filters });
                }

                // The reply is read as a List of StoreGameSummaryDto.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreGameSummaryDto>>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminSuggestedGameDto>>> CreateSuggestedGames(global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.CreateSuggestedGameDto> suggestedGames)
            {
                // Posts a list of CreateSuggestedGameDto. The reply list holds a different element
                // type, AdminSuggestedGameDto.
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/admins/suggested-games", _settings.UrlResolution));
                ___request.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.CreateSuggestedGameDto>>(_settings, suggestedGames, global::Refit.BodySerializationMethod.Serialized, !_settings.Buffered);
                ___request.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(___request.Content, _settings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateSuggestedGames");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/suggested-games");
                if (_settings.CaptureMethodArguments)
                {
                    // The whole list is captured as one entry, not expanded into its items.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { suggestedGames });
                }

                // The typed send reads the reply into a List of AdminSuggestedGameDto, and
                // buffering follows the settings.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminSuggestedGameDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Admins.AdminSuggestedGameDto>>(Client, ___request, _settings, true, true, _settings.Buffered, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DenyProspectiveExternalProduct(long id)
            {
                // "/admins/prospective-external-products/" is 38 characters long, so "{id}"
                // occupies indices 38 to 41 and is marked by (38, 42).
                var ___request = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
                    ? new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-products/{id}/deny", _settings.AllowUnmatchedRouteParameters,
                                                                                                                           (38, 42), // {id}
                                                                                                                           id), _settings.UrlResolution))
                    : new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-products/{id}/deny", _settings.AllowUnmatchedRouteParameters, [(((int Start, int Length))(38, 42), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), _settings.UrlResolution));

                // No body is set. Apart from the configured options, the id in the path is the
                // only data this call sends.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "DenyProspectiveExternalProduct");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-products/{id}/deny");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id });
                }

                // Sends with no body and no typed result, with the literal false for buffering, as
                // ReseedDatabase does.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AcceptNewProspectiveExternalProduct(long id)
            {
                // Uses the same prefix and span (38, 42) as DenyProspectiveExternalProduct. Only
                // the last segment, "accept" in place of "deny", differs, and the span stays valid
                // because the placeholder comes before that segment.
                var ___request = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(_settings)
                    ? new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-products/{id}/accept", _settings.AllowUnmatchedRouteParameters,
                                                                                                                           (38, 42), // {id}
                                                                                                                           id), _settings.UrlResolution))
                    : new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, global::Refit.GeneratedRequestRunner.BuildRequestPath("/admins/prospective-external-products/{id}/accept", _settings.AllowUnmatchedRouteParameters, [(((int Start, int Length))(38, 42), global::Refit.GeneratedRequestRunner.FormatUrlParameter(_settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]), _settings.UrlResolution));

                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, _settings, typeof(global::Zendavia.ApiClients.IAdminApiClient));
                // The method name and template stored here are what tell this request apart from
                // the deny call for the same id in the request metadata.
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "AcceptNewProspectiveExternalProduct");
                global::Refit.GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/admins/prospective-external-products/{id}/accept");
                if (_settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id });
                }

                // Like the deny call, this returns only an IApiResponse, so success is judged from
                // the status the caller reads.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, _settings, true, false, false, global::System.Threading.CancellationToken.None);
            }
        }
    }
}
