namespace Refit.Implementation;

#pragma warning disable

using Refit;
using System.CodeDom.Compiler;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

internal static partial class GeneratedLormeDor
{
    sealed partial class ZendaviaApiClientsIGameApiClient : global::Zendavia.ApiClients.IGameApiClient
    {
        static readonly ICustomAttributeProvider ______queryAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______queryAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______filterTypeAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______paginationAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______paginationAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______queryAttributeProvider1 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly System.Net.Http.HttpMethod ______httpMethod = new System.Net.Http.HttpMethod("PATCH");
        static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource) };

        [UnconditionalSuppressMessage("Trimming","IL2026", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
        [UnconditionalSuppressMessage("AOT","IL3050", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
        public global::System.Threading.Tasks.Task SetInventoryGameStreamingDefaultSource(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource source)
        {
            var arguments = new object[] { source };
            return (global::System.Threading.Tasks.Task)((global::System.Func<HttpClient,object[],object>)(_requestBuilder ?? throw new global::System.InvalidOperationException("This generated Refit method requires a request builder.")).BuildRestResultFuncForMethod("SetInventoryGameStreamingDefaultSource", ______typeParameters0, null))((global::System.Net.Http.HttpClient)Client, (object[])arguments)!;
        }

        static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource) };
        static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::Zendavia.Models.Accounts.AccountProductHistory) };
        [UnconditionalSuppressMessage("Trimming","IL2026", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
        [UnconditionalSuppressMessage("AOT","IL3050", Justification = "This method's shape is not supported by generated request building and intentionally uses the reflection request builder; trimmed and Native AOT applications must use inline-eligible method shapes instead (Refit reports this at compile time).")]
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.Accounts.AccountProductHistory>> CreateAccountProductHistory(global::Zendavia.Models.Accounts.AccountProductHistory? history)
        {
            var arguments = new object[] { history };
            return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.Accounts.AccountProductHistory>>)((global::System.Func<HttpClient,object[],object>)(_requestBuilder ?? throw new global::System.InvalidOperationException("This generated Refit method requires a request builder.")).BuildRestResultFuncForMethod("CreateAccountProductHistory", ______typeParameters1, null))((global::System.Net.Http.HttpClient)Client, (object[])arguments)!;
        }

        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.GameSessionDto>> CreateGameSession(long entitlementId)
        {
            var ______arguments = new object[] { entitlementId };
            var ______settings = _settings;
            var ______urlFormattingUsesDefaultProperties = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
            var ______dynamicPath = "/game-sessions/{entitlementId}";
            var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______urlFormattingUsesDefaultProperties ? GeneratedRequestRunner.BuildRequestPath<long>(______dynamicPath, ______settings.AllowUnmatchedRouteParameters, (15, 30), entitlementId) : GeneratedRequestRunner.BuildRequestPath(______dynamicPath, ______settings.AllowUnmatchedRouteParameters, new (ValueTuple<int, int>, string)[] { ((15, 30), GeneratedRequestRunner.FormatUrlParameter(______settings, ______arguments[0], GeneratedParameterAttributeProvider.Empty, typeof(long))) }), ______settings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.IGameApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodName, "CreateGameSession");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.RelativePathTemplate, "/game-sessions/{entitlementId}");
            if (______settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodArguments, ______arguments);
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.GameSessionDto>, global::Zendavia.Shared.Dtos.v1.Accounts.GameSessionDto>(Client, ______requestMessage, ______settings, true, true, false, global::System.Threading.CancellationToken.None);
        }
    }
    [GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [RefitInternalGenerated.LormeDor.Preserve]
    [Obfuscation(Exclude = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    sealed class ZendaviaApiClientsINotificationsApiClient : global::Zendavia.ApiClients.INotificationsApiClient
    {
        static readonly ICustomAttributeProvider ______requestAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______requestAttributeProvider0 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______requestAttributeProvider1 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______requestAttributeProvider2 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______requestAttributeProvider3 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        static readonly ICustomAttributeProvider ______requestAttributeProvider4 = new GeneratedSingleTypeParameterAttributeProvider(typeof(QueryAttribute), new object[] { new QueryAttribute() });
        readonly IRequestBuilder _requestBuilder;
        readonly RefitSettings _settings;
        public global::System.Net.Http.HttpClient Client { get; }

        public ZendaviaApiClientsINotificationsApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }
        
        public ZendaviaApiClientsINotificationsApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }
        
        static string ______FormatEnumValue(global::Zendavia.Shared.Enums.Role value)
        {
            switch (value)
            {
                case global::Zendavia.Shared.Enums.Role.Gamer:
                    return "Gamer";
                case global::Zendavia.Shared.Enums.Role.SuperDeveloper:
                    return "SuperDeveloper";
                case global::Zendavia.Shared.Enums.Role.Developer:
                    return "Developer";
                case global::Zendavia.Shared.Enums.Role.SuperKreator:
                    return "SuperKreator";
                case global::Zendavia.Shared.Enums.Role.Kreator:
                    return "Kreator";
                case global::Zendavia.Shared.Enums.Role.Admin:
                    return "Admin";
                case global::Zendavia.Shared.Enums.Role.None:
                    return "None";
                default:
                    return value.ToString();
            }
        }
        
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteNotification(long id, global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings = _settings;
            var ______urlFormattingUsesDefaultProperties = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
            var ______query = new GeneratedQueryStringBuilder(______urlFormattingUsesDefaultProperties ? GeneratedRequestRunner.BuildRequestPath<long>("/notifications/{id}/delete", ______settings.AllowUnmatchedRouteParameters, (15, 19), id) : GeneratedRequestRunner.BuildRequestPath("/notifications/{id}/delete", ______settings.AllowUnmatchedRouteParameters, new (ValueTuple<int, int>, string)[] { ((15, 19), GeneratedRequestRunner.FormatUrlParameter(______settings, id, GeneratedParameterAttributeProvider.Empty, typeof(long))) }), false);
            if (request is not null)
            {
                var requestUrlValue = request.Role;
                ______query.Add(GeneratedRequestRunner.BuildQueryKey(______settings, "Role", null, null), ______urlFormattingUsesDefaultProperties ? ______FormatEnumValue(requestUrlValue) : GeneratedRequestRunner.FormatUrlParameter(______settings, requestUrlValue, ______requestAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue0 = request.OrganizationId;
                if (requestUrlValue0 != null)
                {
                    ______query.Add(GeneratedRequestRunner.BuildQueryKey(______settings, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties ? GeneratedRequestRunner.FormatInvariant(requestUrlValue0.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings, requestUrlValue0, ______requestAttributeProvider, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, GeneratedRequestRunner.BuildRelativeUri(Client, ______query.Build(), ______settings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodName, "DeleteNotification");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.RelativePathTemplate, "/notifications/{id}/delete");
            if (______settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodArguments, new object?[] { id, request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, true, false, false, global::System.Threading.CancellationToken.None);
        }

        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteAll(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings0 = _settings;
            var ______urlFormattingUsesDefaultProperties0 = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings0);
            var ______query0 = new GeneratedQueryStringBuilder("/notifications/delete-all", false);
            if (request is not null)
            {
                var requestUrlValue1 = request.Role;
                ______query0.Add(GeneratedRequestRunner.BuildQueryKey(______settings0, "Role", null, null), ______urlFormattingUsesDefaultProperties0 ? ______FormatEnumValue(requestUrlValue1) : GeneratedRequestRunner.FormatUrlParameter(______settings0, requestUrlValue1, ______requestAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue2 = request.OrganizationId;
                if (requestUrlValue2 != null)
                {
                    ______query0.Add(GeneratedRequestRunner.BuildQueryKey(______settings0, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties0 ? GeneratedRequestRunner.FormatInvariant(requestUrlValue2.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings0, requestUrlValue2, ______requestAttributeProvider0, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage0 = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, GeneratedRequestRunner.BuildRelativeUri(Client, ______query0.Build(), ______settings0.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage0, ______settings0, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage0, HttpRequestMessageOptions.MethodName, "DeleteAll");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage0, HttpRequestMessageOptions.RelativePathTemplate, "/notifications/delete-all");
            if (______settings0.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage0, HttpRequestMessageOptions.MethodArguments, new object?[] { request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage0, ______settings0, true, false, false, global::System.Threading.CancellationToken.None);
        }

        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.NotificationDto[]>> GetNotifications(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings1 = _settings;
            var ______urlFormattingUsesDefaultProperties1 = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings1);
            var ______query1 = new GeneratedQueryStringBuilder("/notifications", false);
            if (request is not null)
            {
                var requestUrlValue3 = request.Role;
                ______query1.Add(GeneratedRequestRunner.BuildQueryKey(______settings1, "Role", null, null), ______urlFormattingUsesDefaultProperties1 ? ______FormatEnumValue(requestUrlValue3) : GeneratedRequestRunner.FormatUrlParameter(______settings1, requestUrlValue3, ______requestAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue4 = request.OrganizationId;
                if (requestUrlValue4 != null)
                {
                    ______query1.Add(GeneratedRequestRunner.BuildQueryKey(______settings1, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties1 ? GeneratedRequestRunner.FormatInvariant(requestUrlValue4.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings1, requestUrlValue4, ______requestAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage1 = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ______query1.Build(), ______settings1.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage1, ______settings1, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage1, HttpRequestMessageOptions.MethodName, "GetNotifications");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage1, HttpRequestMessageOptions.RelativePathTemplate, "/notifications");
            if (______settings1.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage1, HttpRequestMessageOptions.MethodArguments, new object?[] { request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.NotificationDto[]>, global::Zendavia.Shared.Dtos.NotificationDto[]>(Client, ______requestMessage1, ______settings1, true, true, false, global::System.Threading.CancellationToken.None);
        }

        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.NotificationDto>> ReadNotification(long id, global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings2 = _settings;
            var ______urlFormattingUsesDefaultProperties2 = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings2);
            var ______query2 = new GeneratedQueryStringBuilder(______urlFormattingUsesDefaultProperties2 ? GeneratedRequestRunner.BuildRequestPath<long>("/notifications/{id}/read", ______settings2.AllowUnmatchedRouteParameters, (15, 19), id) : GeneratedRequestRunner.BuildRequestPath("/notifications/{id}/read", ______settings2.AllowUnmatchedRouteParameters, new (ValueTuple<int, int>, string)[] { ((15, 19), GeneratedRequestRunner.FormatUrlParameter(______settings2, id, GeneratedParameterAttributeProvider.Empty, typeof(long))) }), false);
            if (request is not null)
            {
                var requestUrlValue5 = request.Role;
                ______query2.Add(GeneratedRequestRunner.BuildQueryKey(______settings2, "Role", null, null), ______urlFormattingUsesDefaultProperties2 ? ______FormatEnumValue(requestUrlValue5) : GeneratedRequestRunner.FormatUrlParameter(______settings2, requestUrlValue5, ______requestAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue6 = request.OrganizationId;
                if (requestUrlValue6 != null)
                {
                    ______query2.Add(GeneratedRequestRunner.BuildQueryKey(______settings2, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties2 ? GeneratedRequestRunner.FormatInvariant(requestUrlValue6.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings2, requestUrlValue6, ______requestAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage2 = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______query2.Build(), ______settings2.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage2, ______settings2, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage2, HttpRequestMessageOptions.MethodName, "ReadNotification");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage2, HttpRequestMessageOptions.RelativePathTemplate, "/notifications/{id}/read");
            if (______settings2.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage2, HttpRequestMessageOptions.MethodArguments, new object?[] { id, request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.NotificationDto>, global::Zendavia.Shared.Dtos.NotificationDto>(Client, ______requestMessage2, ______settings2, true, true, false, global::System.Threading.CancellationToken.None);
        }

        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ReadAll(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings3 = _settings;
            var ______urlFormattingUsesDefaultProperties3 = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings3);
            var ______query3 = new GeneratedQueryStringBuilder("/notifications/read-all", false);
            if (request is not null)
            {
                var requestUrlValue7 = request.Role;
                ______query3.Add(GeneratedRequestRunner.BuildQueryKey(______settings3, "Role", null, null), ______urlFormattingUsesDefaultProperties3 ? ______FormatEnumValue(requestUrlValue7) : GeneratedRequestRunner.FormatUrlParameter(______settings3, requestUrlValue7, ______requestAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue8 = request.OrganizationId;
                if (requestUrlValue8 != null)
                {
                    ______query3.Add(GeneratedRequestRunner.BuildQueryKey(______settings3, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties3 ? GeneratedRequestRunner.FormatInvariant(requestUrlValue8.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings3, requestUrlValue8, ______requestAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage3 = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______query3.Build(), ______settings3.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage3, ______settings3, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage3, HttpRequestMessageOptions.MethodName, "ReadAll");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage3, HttpRequestMessageOptions.RelativePathTemplate, "/notifications/read-all");
            if (______settings3.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage3, HttpRequestMessageOptions.MethodArguments, new object?[] { request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage3, ______settings3, true, false, false, global::System.Threading.CancellationToken.None);
        }

        static string ______FormatEnumValue0(global::Zendavia.Shared.Enums.NotificationCategory value)
        {
            switch (value)
            {
                case global::Zendavia.Shared.Enums.NotificationCategory.Friend:
                    return "Friend";
                case global::Zendavia.Shared.Enums.NotificationCategory.Account:
                    return "Account";
                default:
                    return value.ToString();
            }
        }
        
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ReadCategory(global::Zendavia.Shared.Enums.NotificationCategory category, global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
        {
            var ______settings4 = _settings;
            var ______urlFormattingUsesDefaultProperties4 = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings4);
            var ______query4 = new GeneratedQueryStringBuilder(GeneratedRequestRunner.BuildRequestPath("/notifications/{category}/read-category", ______settings4.AllowUnmatchedRouteParameters, new (ValueTuple<int, int>, string)[] { ((15, 25), ______urlFormattingUsesDefaultProperties4 ? ______FormatEnumValue0(category) : GeneratedRequestRunner.FormatUrlParameter(______settings4, category, GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Shared.Enums.NotificationCategory))) }), false);
            if (request is not null)
            {
                var requestUrlValue9 = request.Role;
                ______query4.Add(GeneratedRequestRunner.BuildQueryKey(______settings4, "Role", null, null), ______urlFormattingUsesDefaultProperties4 ? ______FormatEnumValue(requestUrlValue9) : GeneratedRequestRunner.FormatUrlParameter(______settings4, requestUrlValue9, ______requestAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                long? requestUrlValue10 = request.OrganizationId;
                if (requestUrlValue10 != null)
                {
                    ______query4.Add(GeneratedRequestRunner.BuildQueryKey(______settings4, "OrganizationId", null, null), ______urlFormattingUsesDefaultProperties4 ? GeneratedRequestRunner.FormatInvariant(requestUrlValue10.Value) : GeneratedRequestRunner.FormatUrlParameter(______settings4, requestUrlValue10, ______requestAttributeProvider4, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)), false);
                }
            }
            var ______requestMessage4 = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, ______query4.Build(), ______settings4.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage4, ______settings4, typeof(global::Zendavia.ApiClients.INotificationsApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage4, HttpRequestMessageOptions.MethodName, "ReadCategory");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage4, HttpRequestMessageOptions.RelativePathTemplate, "/notifications/{category}/read-category");
            if (______settings4.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage4, HttpRequestMessageOptions.MethodArguments, new object?[] { category, request });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage4, ______settings4, true, false, false, global::System.Threading.CancellationToken.None);
        }
    }
    [GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [RefitInternalGenerated.LormeDor.Preserve]
    [Obfuscation(Exclude = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    sealed partial class ZendaviaApiClientsV2IProfilesApiClient : global::Zendavia.ApiClients.V2.IProfilesApiClient
    {
        readonly IRequestBuilder _requestBuilder;
        readonly RefitSettings _settings;
        public global::System.Net.Http.HttpClient Client { get; }
        public ZendaviaApiClientsV2IProfilesApiClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }
        
        public ZendaviaApiClientsV2IProfilesApiClient(global::System.Net.Http.HttpClient client, RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }
        
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteProfile(global::System.Guid profileId)
        {
            var ______settings = _settings;
            var ______urlFormattingUsesDefaultProperties = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______settings);
            var ______dynamicPath = "/profiles/{profileId}";
            var ______requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, GeneratedRequestRunner.BuildRelativeUri(Client, ______urlFormattingUsesDefaultProperties ? GeneratedRequestRunner.BuildRequestPath<global::System.Guid>(______dynamicPath, ______settings.AllowUnmatchedRouteParameters, (10, 21), profileId) : GeneratedRequestRunner.BuildRequestPath(______dynamicPath, ______settings.AllowUnmatchedRouteParameters, new (ValueTuple<int, int>, string)[] { ((10, 21), GeneratedRequestRunner.FormatUrlParameter(______settings, profileId, GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid))) }), ______settings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(______requestMessage, ______settings, typeof(global::Zendavia.ApiClients.V2.IProfilesApiClient));
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodName, "DeleteProfile");
            GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.RelativePathTemplate, "/profiles/{profileId}");
            if (______settings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty(______requestMessage, HttpRequestMessageOptions.MethodArguments, new object?[] { profileId });
            }
            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ______requestMessage, ______settings, true, false, false, global::System.Threading.CancellationToken.None);
        }
    }
}
#pragma warning restore
