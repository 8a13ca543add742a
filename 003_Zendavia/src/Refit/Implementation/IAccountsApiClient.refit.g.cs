#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    internal static partial class GeneratedLormeDor
    {
        /// <inheritdoc />
        private sealed partial class ZendaviaApiClientsIAccountsApiClient : global::Zendavia.ApiClients.IAccountsApiClient
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto>> GetProductBuild(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource source)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arFormattedValue1 = (useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant((source).ProductId) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, (source).ProductId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)));
                var ___arPath = global::Refit.GeneratedRequestRunner.BuildRequestPath("/accounts/product-builds/{source.ProductId}", ___settings.AllowUnmatchedRouteParameters, [((25, 43), ___arFormattedValue1)]);
                var ___arQueryBuilder = new global::Refit.GeneratedQueryStringBuilder(___arPath);
                if ((source) is { } __tmp16)
                {
                    if ((__tmp16.ReleaseDateUtc) is { } __tmp1)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "ReleaseDateUtc", null, null), useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(__tmp1) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp1, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.BuildId) is { } __tmp2)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "BuildId", null, null), useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(__tmp2) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp2, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.DisplayName) is { } __tmp3)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "DisplayName", null, null), useDefaultParameterFormatting ? __tmp3 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp3, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.LocalId) is { } __tmp4)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LocalId", null, null), useDefaultParameterFormatting ? __tmp4 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp4, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.InstallationId) is { } __tmp5)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "InstallationId", null, null), useDefaultParameterFormatting ? __tmp5 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp5, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.LibraryIconImage) is { } __tmp6)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "LibraryIconImage", null, null), useDefaultParameterFormatting ? __tmp6 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp6, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.DefaultString) is { } __tmp7)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "DefaultString", null, null), useDefaultParameterFormatting ? __tmp7 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp7, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    bool __tmp8 = __tmp16.IsCartable;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "IsCartable", null, null), useDefaultParameterFormatting ? __tmp8.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp8, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    bool __tmp9 = __tmp16.CanForceOwnership;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "CanForceOwnership", null, null), useDefaultParameterFormatting ? __tmp9.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp9, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    bool __tmp10 = __tmp16.CanGoToStorePage;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "CanGoToStorePage", null, null), useDefaultParameterFormatting ? __tmp10.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp10, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    bool __tmp11 = __tmp16.CanGoToExternalStorePage;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "CanGoToExternalStorePage", null, null), useDefaultParameterFormatting ? __tmp11.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp11, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    bool __tmp12 = __tmp16.ShowStore;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "ShowStore", null, null), useDefaultParameterFormatting ? __tmp12.ToString() : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp12, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    if ((__tmp16.PlayButtonDescription) is { } __tmp13)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PlayButtonDescription", null, null), useDefaultParameterFormatting ? __tmp13 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp13, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }

                    if ((__tmp16.PlayButtonText) is { } __tmp14)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "PlayButtonText", null, null), useDefaultParameterFormatting ? __tmp14 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp14, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::Zendavia.Models.Accounts.Inventories.InventoryGameSource)));
                    }
                }

var arguments = new object?[] { source };
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arQueryBuilder.Build(), ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetProductBuild");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/product-builds/{source.ProductId}");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountDto>> GetAccount()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/accounts", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAccount");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountDto>, global::Zendavia.Shared.Dtos.v1.Accounts.AccountDto>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KaiQueryDto>>> GetZendaviaPlusQueries()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/accounts/kai/zendavia-plus", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetZendaviaPlusQueries");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/kai/zendavia-plus");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KaiQueryDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KaiQueryDto>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>> GetZendaviaPlusKollection()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/accounts/kollections/zendavia-plus", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetZendaviaPlusKollection");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/kollections/zendavia-plus");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>, global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.AccountRoleIntegration>>> GetAccountRoleIntegrations(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arQueryBuilder = new global::Refit.GeneratedQueryStringBuilder("/accounts/account-role-integrations");
                if ((request) is { } __tmp17)
                {
                    var __tmp15 = __tmp17.Role;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Role", null, null), useDefaultParameterFormatting ? ______FormatEnumValue(__tmp15) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp15, ______requestAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    if ((__tmp17.OrganizationId) is { } __tmp16)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "OrganizationId", null, null), useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(__tmp16) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp16, ______requestAttributeProvider1, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    }
                }

var arguments = new object?[] { request };
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arQueryBuilder.Build(), ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAccountRoleIntegrations");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/account-role-integrations");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.AccountRoleIntegration>>, global::System.Collections.Generic.List<global::Zendavia.Models.AccountRoleIntegration>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.AccountRoleIntegration>> GetAccountRoleIntegration(string integrationType, global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arFormattedValue2 = (useDefaultParameterFormatting ? (integrationType) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, (integrationType), global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)));
                var ___arPath = global::Refit.GeneratedRequestRunner.BuildRequestPath("/accounts/account-role-integrations/{integrationType}", ___settings.AllowUnmatchedRouteParameters, [((36, 53), ___arFormattedValue2)]);
                var ___arQueryBuilder = new global::Refit.GeneratedQueryStringBuilder(___arPath);
                if ((request) is { } __tmp18)
                {
                    var __tmp15 = __tmp18.Role;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Role", null, null), useDefaultParameterFormatting ? ______FormatEnumValue(__tmp15) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp15, ______requestAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    if ((__tmp18.OrganizationId) is { } __tmp16)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "OrganizationId", null, null), useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(__tmp16) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp16, ______requestAttributeProvider2, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    }
                }

var arguments = new object?[] { integrationType, request };
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arQueryBuilder.Build(), ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAccountRoleIntegration");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/account-role-integrations/{integrationType}");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Models.AccountRoleIntegration>, global::Zendavia.Models.AccountRoleIntegration>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.AccountRole>>> GetAccountRoles(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arQueryBuilder = new global::Refit.GeneratedQueryStringBuilder("/accounts/account-roles");
                if ((request) is { } __tmp17)
                {
                    var __tmp15 = __tmp17.Role;
                    ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "Role", null, null), useDefaultParameterFormatting ? ______FormatEnumValue(__tmp15) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp15, ______requestAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    if ((__tmp17.OrganizationId) is { } __tmp16)
                    {
                        ___arQueryBuilder.Add(global::Refit.GeneratedRequestRunner.BuildQueryKey(___settings, "OrganizationId", null, null), useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.FormatInvariant(__tmp16) : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp16, ______requestAttributeProvider3, typeof(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto)));
                    }
                }

var arguments = new object?[] { request };
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arQueryBuilder.Build(), ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAccountRoles");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/account-roles");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.AccountRole>>, global::System.Collections.Generic.List<global::Zendavia.Models.AccountRole>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>> GetAccountGameFilters(string filterType)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arQueryBuilder = new global::Refit.GeneratedQueryStringBuilder("/account-game-filters");
                if ((filterType) is string __tmp15)
                {
                    ___arQueryBuilder.AddPreEscapedKey("filterType", useDefaultParameterFormatting ? __tmp15 : global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, __tmp15, ______filterTypeAttributeProvider, typeof(string)));
                }

var arguments = new object?[] { filterType };
                var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arQueryBuilder.Build(), ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetAccountGameFilters");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/account-game-filters");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GameSubscriptionServiceInfoDto>>> GetSubscriptionServiceInfo()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/game-subscription-services", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetSubscriptionServiceInfo");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/game-subscription-services");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GameSubscriptionServiceInfoDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GameSubscriptionServiceInfoDto>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SuperDevelopers.AccountGameSubscriptionServiceDto>>> GetActiveSubscriptions()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/game-subscription-services/active-subscriptions", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetActiveSubscriptions");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/game-subscription-services/active-subscriptions");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SuperDevelopers.AccountGameSubscriptionServiceDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SuperDevelopers.AccountGameSubscriptionServiceDto>>(Client, ___request, ___settings, true, true, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdatePassword()
            {
                var ___settings = _settings;
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "/accounts/password", ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdatePassword");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/password");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, global::System.Array.Empty<object?>());
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, ___settings, true, false, false, global::System.Threading.CancellationToken.None);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateLanguage(long languageId)
            {
                var ___settings = _settings;
                bool useDefaultParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___settings);
                var ___arPath = (useDefaultParameterFormatting ? global::Refit.GeneratedRequestRunner.BuildRequestPath("/accounts/language/{languageId}", ___settings.AllowUnmatchedRouteParameters, (19, 31), languageId) : global::Refit.GeneratedRequestRunner.BuildRequestPath("/accounts/language/{languageId}", ___settings.AllowUnmatchedRouteParameters, [((19, 31), global::Refit.GeneratedRequestRunner.FormatUrlParameter(___settings, languageId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(long)))]));
var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ___arPath, ___settings.UrlResolution));
global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___settings, typeof(global::Zendavia.ApiClients.IAccountsApiClient));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodName, "UpdateLanguage");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/accounts/language/{languageId}");
                if (___settings.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { languageId });
                }

                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, ___settings, true, false, false, global::System.Threading.CancellationToken.None);
            }
        }
    }
}
#pragma warning restore
