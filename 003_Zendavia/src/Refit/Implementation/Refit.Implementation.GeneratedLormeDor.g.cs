#nullable disable
#pragma warning disable CS0108

namespace Refit.Implementation
{
    /// <inheritdoc />
    internal static partial class GeneratedLormeDor
    {
        #region Refit service client implementation

        /// <inheritdoc cref="global::Zendavia.ApiClients.IStoreApiClient"/>
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed partial class ZendaviaApiClientsIStoreApiClient : global::Zendavia.ApiClients.IStoreApiClient
        {
            readonly global::Refit.IRequestBuilder? _requestBuilder;
            ///<inheritdoc/>
            public global::System.Net.Http.HttpClient Client { get; }
            readonly global::Refit.RefitSettings _settings;

            public ZendaviaApiClientsIStoreApiClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder   = requestBuilder;
                _settings         = requestBuilder.Settings;
            }

            public ZendaviaApiClientsIStoreApiClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings? settings)
            {
                Client    = client;
                _settings = settings;
            }
            static string ______FormatEnumValue(global::Zendavia.Shared.Enums.GamePlatformType value)
            {
            switch (value)
            {
                case global::Zendavia.Shared.Enums.GamePlatformType.None: return "None";
                case global::Zendavia.Shared.Enums.GamePlatformType.Zendavia: return "Zendavia";
                case global::Zendavia.Shared.Enums.GamePlatformType.Steam: return "Steam";
                case global::Zendavia.Shared.Enums.GamePlatformType.Epic: return "Epic";
                case global::Zendavia.Shared.Enums.GamePlatformType.Xbox: return "Xbox";
                case global::Zendavia.Shared.Enums.GamePlatformType.GeForceNOW: return "GeForceNOW";
                case global::Zendavia.Shared.Enums.GamePlatformType.BattleNet: return "BattleNet";
                case global::Zendavia.Shared.Enums.GamePlatformType.XboxCloud: return "XboxCloud";
                case global::Zendavia.Shared.Enums.GamePlatformType.Battlestate: return "Battlestate";
                case global::Zendavia.Shared.Enums.GamePlatformType.Riot: return "Riot";
                case global::Zendavia.Shared.Enums.GamePlatformType.Gog: return "Gog";
                case global::Zendavia.Shared.Enums.GamePlatformType.UbisoftConnect: return "UbisoftConnect";
                default: return value.ToString();
            }

            }

            static string ______FormatEnumValue0(global::Zendavia.Shared.Enums.StoreTypeFilter value)
            {
            switch (value)
            {
                case global::Zendavia.Shared.Enums.StoreTypeFilter.None: return "None";
                case global::Zendavia.Shared.Enums.StoreTypeFilter.TopSellers: return "TopSellers";
                case global::Zendavia.Shared.Enums.StoreTypeFilter.MostPlayed: return "MostPlayed";
                case global::Zendavia.Shared.Enums.StoreTypeFilter.NewReleases: return "NewReleases";
                case global::Zendavia.Shared.Enums.StoreTypeFilter.PreReleases: return "PreReleases";
                case global::Zendavia.Shared.Enums.StoreTypeFilter.UpcomingReleases: return "UpcomingReleases";
                default: return value.ToString();
            }

            }

            static string ______FormatEnumValue1(global::Zendavia.Shared.Enums.PlatformType value)
            {
            switch (value)
            {
                case global::Zendavia.Shared.Enums.PlatformType.None: return "None";
                case global::Zendavia.Shared.Enums.PlatformType.Windows: return "Windows";
                case global::Zendavia.Shared.Enums.PlatformType.MacOS: return "MacOS";
                default: return value.ToString();
            }

            }
        }

        /// <inheritdoc cref="global::Zendavia.ApiClients.IOrganizationsApiClient"/>
        private sealed partial class ZendaviaApiClientsIOrganizationsApiClient : global::Zendavia.ApiClients.IOrganizationsApiClient
        {
            static readonly global::System.Reflection.ICustomAttributeProvider ______useArrayAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[]{new global::Refit.QueryAttribute()});

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>> GetFavorited()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/organizations/favorited", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IOrganizationsApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetFavorited");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/organizations/favorited");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IEnumerable<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>> GetOrganizations(bool useArray)
            {
            var ___refitSettings = _settings;

            var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___refitSettings);
            var ___requestPath = new GeneratedQueryStringBuilder("/organizations/inventory", false);
            ___requestPath.AddPreEscapedKey("useArray", (___usesDefaultFormatting ? useArray.ToString() : GeneratedRequestRunner.FormatUrlParameter(___refitSettings, useArray, ______useArrayAttributeProvider, typeof(bool))), false);
            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___requestPath.Build(), ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IOrganizationsApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetOrganizations");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/organizations/inventory");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { useArray });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.IEnumerable<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>, global::System.Collections.Generic.IEnumerable<global::Zendavia.Shared.Dtos.v1.Stores.StoreOrganizationDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Organizations.OrganizationAppThemeDto>>> GetOrganizationAppThemes()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/organizations/organization-app-themes", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IOrganizationsApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetOrganizationAppThemes");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/organizations/organization-app-themes");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Organizations.OrganizationAppThemeDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Organizations.OrganizationAppThemeDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> CreateOrganizationAppTheme(global::Zendavia.Shared.Dtos.v1.Organizations.OrganizationAppThemeDto dto)
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, GeneratedRequestRunner.BuildRelativeUri(Client, "/organizations/organization-app-themes", ___refitSettings.UrlResolution));
            ___request.Content = GeneratedRequestRunner.CreateBodyContent<global::Zendavia.Shared.Dtos.v1.Organizations.OrganizationAppThemeDto>(___refitSettings, dto, global::Refit.BodySerializationMethod.Default, !___refitSettings.Buffered);
            ___request.Content = GeneratedRequestRunner.CompressBodyContent(___request.Content, ___refitSettings, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IOrganizationsApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "CreateOrganizationAppTheme");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/organizations/organization-app-themes");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { dto });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ___request, ___refitSettings, true, false, ___refitSettings.Buffered, global::System.Threading.CancellationToken.None);

            }
        }

        /// <inheritdoc cref="global::Zendavia.ApiClients.IPublicApiClient"/>
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class ZendaviaApiClientsIPublicApiClient : global::Zendavia.ApiClients.IPublicApiClient
        {
            static readonly global::System.Reflection.ICustomAttributeProvider ______gameAmountAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[]{new global::Refit.QueryAttribute()});
            static readonly global::System.Reflection.ICustomAttributeProvider ______filterTypeAttributeProvider = new GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object[]{new global::Refit.QueryAttribute()});
            readonly global::Refit.IRequestBuilder? _requestBuilder;
            ///<inheritdoc/>
            public global::System.Net.Http.HttpClient Client { get; }
            readonly global::Refit.RefitSettings _settings;

            public ZendaviaApiClientsIPublicApiClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder   = requestBuilder;
                _settings         = requestBuilder.Settings;
            }

            public ZendaviaApiClientsIPublicApiClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings? settings)
            {
                Client    = client;
                _settings = settings;
            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Public.PublicEventKollectionStatusDto>> GetEventKollectionsStatus()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/public/kollection-sets/status", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetEventKollectionsStatus");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/kollection-sets/status");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Public.PublicEventKollectionStatusDto>, global::Zendavia.Shared.Dtos.v1.Public.PublicEventKollectionStatusDto>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KollectionSetDto>> GetEventKollections()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/public/kollection-sets", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetEventKollections");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/kollection-sets");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KollectionSetDto>, global::Zendavia.Shared.Dtos.v1.KollectionSetDto>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KollectionDto>>> GetKollections()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/public/kollections", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetKollections");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/kollections");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KollectionDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KollectionDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>> GetKollectionByUniqueAttribute(string attribute)
            {
            var ___refitSettings = _settings;

            var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___refitSettings);
            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, GeneratedRequestRunner.BuildRequestPath("/public/kollections/{attribute}", ___refitSettings.AllowUnmatchedRouteParameters, ((20, 31), (___usesDefaultFormatting ? attribute : GeneratedRequestRunner.FormatUrlParameter(___refitSettings, attribute, GeneratedParameterAttributeProvider.Empty, typeof(string))))), ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetKollectionByUniqueAttribute");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/kollections/{attribute}");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { attribute });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>, global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

        ///<inheritdoc/>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>> GetDiscoverMoreGames(long id, int gameAmount)
            {
            var ___refitSettings = _settings;

            var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___refitSettings);
            var ___requestPath = new GeneratedQueryStringBuilder((___usesDefaultFormatting ? GeneratedRequestRunner.BuildRequestPath<long>("/public/games/{id}/discover", ___refitSettings.AllowUnmatchedRouteParameters, (14, 18), id) : GeneratedRequestRunner.BuildRequestPath("/public/games/{id}/discover", ___refitSettings.AllowUnmatchedRouteParameters, ((14, 18), GeneratedRequestRunner.FormatUrlParameter(___refitSettings, id, GeneratedParameterAttributeProvider.Empty, typeof(long))))), false);
            if (___usesDefaultFormatting)
            {
                ___requestPath.AddFormattedPreEscapedKey("gameAmount", gameAmount, null, false);
            }
            else
            {
                ___requestPath.AddPreEscapedKey("gameAmount", GeneratedRequestRunner.FormatUrlParameter(___refitSettings, gameAmount, ______gameAmountAttributeProvider, typeof(int)), false);
            }

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___requestPath.Build(), ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetDiscoverMoreGames");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/games/{id}/discover");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, gameAmount });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Public.PublicGameDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

        ///<inheritdoc/>
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>> GetSuggestedStoreFilters(string filterType)
            {
            var ___refitSettings = _settings;

            var ___usesDefaultFormatting = GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(___refitSettings);
            var ___requestPath = new GeneratedQueryStringBuilder("/public/store/games/suggested-filters", false);
            if (filterType != null)
            {
                ___requestPath.AddPreEscapedKey("filterType", (___usesDefaultFormatting ? filterType : GeneratedRequestRunner.FormatUrlParameter(___refitSettings, filterType, ______filterTypeAttributeProvider, typeof(string))), false);
            }

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, ___requestPath.Build(), ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetSuggestedStoreFilters");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/store/games/suggested-filters");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { filterType });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.GamingPlayerMode>>> GetPlayerModes()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/player_modes", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetPlayerModes");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/player_modes");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.GamingPlayerMode>>, global::System.Collections.Generic.List<global::Zendavia.Models.GamingPlayerMode>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.Country>>> GetCountries()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/countries", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetCountries");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/countries");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.Country>>, global::System.Collections.Generic.List<global::Zendavia.Models.Country>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GamingGenreDto>>> GetGenres()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/genres", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetGenres");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/genres");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GamingGenreDto>>, global::System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GamingGenreDto>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KaiQueryPageDto>> GetKaiQueries()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/public/kai", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetKaiQueries");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/public/kai");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.KaiQueryPageDto>, global::Zendavia.Shared.Dtos.v1.KaiQueryPageDto>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }

            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.Language>>> GetLanguages()
            {
            var ___refitSettings = _settings;

            var ___request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, GeneratedRequestRunner.BuildRelativeUri(Client, "/languages", ___refitSettings.UrlResolution));
            GeneratedRequestRunner.AddConfiguredRequestOptions(___request, ___refitSettings, typeof(global::Zendavia.ApiClients.IPublicApiClient));

            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.MethodName, "GetLanguages");
            GeneratedRequestRunner.AddRequestProperty<string>(___request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/languages");
            if (___refitSettings.CaptureMethodArguments)
            {
                GeneratedRequestRunner.AddRequestProperty<object[]>(___request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] {  });
            }


            return GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Zendavia.Models.Language>>, global::System.Collections.Generic.List<global::Zendavia.Models.Language>>(Client, ___request, ___refitSettings, true, true, false, global::System.Threading.CancellationToken.None);

            }
        }
        #endregion
    }
}
#pragma warning restore 162, 219, 414
#pragma warning restore CS0108
#nullable restore
