/*
 * Registers the app's domain services with the dependency injection container in one extension
 * call. Almost all are singletons, so each interface resolves to one shared instance for the app's
 * lifetime. Several entries forward to an already registered instance instead of building a new
 * one. The notification service also serves as a session service, and the keyed library services
 * and stores point to the general entry so that different pages share one object. Session services
 * are registered more than once, so consumers that take an enumerable of them receive the
 * notification service and both library stores. Startup arguments come in through the method
 * parameter and are captured by a factory.
 */
using Zendavia.Environmental;
using Zendavia.Navigation.Redirection;
using Zendavia.Navigation.Redirection.Rules;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Accounts.Library;
using Zendavia.Services.Accounts.Library.FilterStrategies;
using Zendavia.Services.Accounts.ModLaunchers;
using Zendavia.Services.Admins;
using Zendavia.Services.Appearance;
using Zendavia.Services.Auth;
using Zendavia.Services.GeForceNOW;
using Zendavia.Services.Organizations;
using Zendavia.Services.Platform;
using Zendavia.Services.Profiles;
using Zendavia.Services.Users;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Microsoft.Extensions.DependencyInjection;
using LormeDor.Core.Data;
using LormeDor.Core.Repositories;

namespace Zendavia.Extensions;

/// <summary>
/// Call the registration entry point once while building the host: AddSingleton appends rather than
/// replaces, so a second call would add every registration again and enumerable resolutions would
/// see duplicates.
/// </summary>
public static class DomainServiceCollectionExtensions
{
    /// <summary>
    /// Adds every registration and returns the same collection so host setup can chain further
    /// calls; args is the command-line array handed to the startup-arguments service.
    /// </summary>
    public static IServiceCollection AddDomainServices(this IServiceCollection services, string[] args)
    {
        // Launcher services are singletons, so any state one of them holds is shared by every
        // consumer that injects it.
        services.AddSingleton<ISharedGameLauncherService, SharedGameLauncherService>();
        services.AddSingleton<IBattleNetLauncherService, BattleNetLauncherService>();
        services.AddSingleton<IEpicLauncherService, EpicLauncherService>();
        services.AddSingleton<IGeForceNowLauncherService, GeForceNowLauncherService>();
        services.AddSingleton<IZendaviaLauncherService, ZendaviaLauncherService>();
        services.AddSingleton<ISteamLauncherService, SteamLauncherService>();
        services.AddSingleton<ILauncherLibrarySync, LauncherLibrarySync>();
        services.AddSingleton<IXboxCloudLauncherService, XboxCloudLauncherService>();
        services.AddSingleton<IXboxLauncherService, XboxLauncherService>();
        services.AddSingleton<IBattlestateGamesLauncherService, BattlestateGamesLauncherService>();
        services.AddSingleton<IRiotGamesLauncherService, RiotGamesLauncherService>();
        services.AddSingleton<IGogGalaxyLauncherService, GogGalaxyLauncherService>();
        services.AddSingleton<IUbisoftConnectLauncherService, UbisoftConnectLauncherService>();
        services.AddSingleton<ILocalGameLauncherService, LocalGameLauncherService>();
        services.AddSingleton<ICurseForgeLauncherService, CurseForgeLauncherService>();
        services.AddSingleton<IMediaPlaybackService, MediaPlaybackService>();
        services.AddSingleton<ITrayService, Zendavia.WinUI.TrayService>();

        services.AddSingleton<IAccountService, AccountService>();
        services.AddSingleton<IAnalyticsService, AnalyticsService>();
        services.AddSingleton<IDeviceInfoService, DeviceInfoService>();
        services.AddSingleton<IBugReportingService, BugReportingService>();
        services.AddSingleton<ICountryService, CountryService>();
        services.AddSingleton<IFeatureFlagService, FeatureFlagService>();
        services.AddSingleton<IFileOpenerService, FileOpenerService>();
        services.AddSingleton<IForgotService, ForgotServices>();
        services.AddSingleton<IGamingGenreService, GamingGenreService>();
        services.AddSingleton<IGamingPlayerModeService, GamingPlayerModeService>();
        services.AddSingleton<IHoverEffectManagementService, HoverEffectManagementService>();
        services.AddSingleton<IKaiQueryService, KaiQueryService>();
        services.AddSingleton<IZendaviaPlusService, ZendaviaPlusService>();
        services.AddSingleton<ILanguageService, LanguageService>();
        // The concrete type is registered first and the two interface entries below resolve it, so
        // all three share one object; registering each interface with its own implementation type
        // would create separate instances with separate state.
        services.AddSingleton<NotificationService>();
        services.AddSingleton<INotificationService>(sp => sp.GetRequiredService<NotificationService>());
        // This is the first of three ISessionService entries; resolving
        // IEnumerable<ISessionService> yields all of them in registration order, while resolving a
        // single ISessionService returns only the last one registered, the streamable library
        // store.
        services.AddSingleton<ISessionService>(sp => sp.GetRequiredService<NotificationService>());
        services.AddSingleton<IOnboardingService, OnboardingService>();
        services.AddSingleton<ISmartLayoutService, SmartLayoutService>();
        // The args array isn't in the container, so a factory closes over it; the service is built
        // on first resolution and keeps that same array.
        services.AddSingleton<IStartupArgsService>(_ => new StartupArgsService(args));
        services.AddSingleton<IToastService, ToastService>();
        services.AddSingleton<ITransferService, TransferService>();
        services.AddSingleton<INavigationRedirectionService, NavigationRedirectionService>();
        // Three rules share one interface; consumers asking for
        // IEnumerable<INavigationRedirectionRule> receive them in this order, so moving a line
        // changes the order they see.
        services.AddSingleton<INavigationRedirectionRule, AccountTypeSelectionNavigationRedirectionRule>();
        services.AddSingleton<INavigationRedirectionRule, ZendaviaPlusNavigationRedirectionRule>();
        services.AddSingleton<INavigationRedirectionRule, GameRestrictionNavigationRedirectionRule>();
        services.AddSingleton<IZendaviaPlusGuard, ZendaviaPlusGuard>();
        services.AddSingleton<IStoragePathResolver, StoragePathResolver>();
        services.AddSingleton<IRouteManagementService, RouteManagementService>();

        services.AddRoutingStrategies();
        // Registers an existing object, so the container hands out BuildConfiguration.Current as
        // read at this call instead of constructing one.
        services.AddSingleton<BuildConfiguration>(BuildConfiguration.Current);
        services.AddSingleton<IUpdateService, UpdateService>();

        services.AddSingleton<IAuthService, AuthService>();
        services.AddSingleton<ISessionCookieService, SessionCookieService>();
        services.AddSingleton<SessionStateWatcher>();

        services.AddSingleton<IDataContextFactory, DataContextFactory>();
        services.AddSingleton<IRepository, Repository>();

        services.AddSingleton<IAccountProductHistoryService, AccountProductHistoryService>();
        services.AddSingleton<IAccountRoleIntegrationService, AccountRoleIntegrationService>();
        services.AddSingleton<IAccountRoleService, AccountRoleService>();
        services.AddSingleton<IAccountSkinService, AccountSkinService>();
        services.AddSingleton<ProfileSkinApplier>();
        services.AddSingleton<IFamilyProfileService, FamilyProfileService>();
        services.AddSingleton<IAIConversationService, AIConversationService>();
        services.AddSingleton<IEntitlementService, EntitlementService>();
        services.AddSingleton<IGameService, GameService>();
        services.AddSingleton<IGameSessionService, GameSessionService>();
        services.AddSingleton<IGameSubscriptionServiceService, GameSubscriptionServiceService>();
        // Two HomeService types exist in different namespaces; full names keep this account
        // version apart from the organization version registered further down.
        services.AddSingleton<Zendavia.Services.Accounts.IHomeService, Zendavia.Services.Accounts.HomeService>();
        services.AddSingleton<IKollectionService, KollectionService>();
        services.AddSingleton<ILocalLibraryService, LocalLibraryService>();
        services.AddSingleton<ILibraryCache, LibraryCache>();
        // The Local key's factory returns the General instance, so both keys give the same
        // LibraryService object, while Streamable gets its own StreamableLibraryService.
        services.AddKeyedSingleton<ILibraryService, LibraryService>(LibraryType.General);
        services.AddKeyedSingleton<ILibraryService>(LibraryType.Local,
            (sp, _) => sp.GetRequiredKeyedService<ILibraryService>(LibraryType.General));
        services.AddKeyedSingleton<ILibraryService, StreamableLibraryService>(LibraryType.Streamable);
        // The local and GeForce NOW pages read the general library; the stores also reset with the
        // session, so each is an ISessionService too.
        services.AddSingleton<LibraryStore>();
        // Forwards to the concrete LibraryStore singleton; Local and GeForceNOW then forward to
        // General, so three keys and the concrete type all resolve one store, and resetting it
        // affects every page reading any of them.
        services.AddKeyedSingleton<ILibraryStore>(LibraryType.General, (sp, _) => sp.GetRequiredService<LibraryStore>());
        services.AddKeyedSingleton<ILibraryStore>(LibraryType.Local,
            (sp, _) => sp.GetRequiredKeyedService<ILibraryStore>(LibraryType.General));
        services.AddKeyedSingleton<ILibraryStore>(LibraryType.GeForceNOW,
            (sp, _) => sp.GetRequiredKeyedService<ILibraryStore>(LibraryType.General));
        services.AddKeyedSingleton<ILibraryStore, StreamingLibraryStore>(LibraryType.Streamable);
        // The explicit casts throw InvalidCastException at resolution if a store type doesn't
        // implement ISessionService; going through the keyed entries makes the session reset reach
        // the same store instances the pages read.
        services.AddSingleton<ISessionService>(sp => (ISessionService)sp.GetRequiredKeyedService<ILibraryStore>(LibraryType.General));
        services.AddSingleton<ISessionService>(sp => (ISessionService)sp.GetRequiredKeyedService<ILibraryStore>(LibraryType.Streamable));
        services.AddSingleton<ILibraryCacheService, LibraryCacheService>();
        // Filter strategies are registered by concrete class only, so consumers must request the
        // class itself rather than an interface.
        services.AddSingleton<GeneralLibraryFilterStrategy>();
        services.AddSingleton<StreamableLibraryFilterStrategy>();
        services.AddSingleton<GeForceLibraryFilterStrategy>();
        services.AddSingleton<IPageInformationService, PageInformationService>();
        services.AddSingleton<ILibraryFilterViewModelBuilder, LibraryFilterViewModelBuilder>();
        services.AddSingleton<ILibraryCardViewModelFactory, LibraryCardViewModelFactory>();
        services.AddSingleton<ILocalLibraryFilterStrategy, LocalLibraryFilterStrategy>();
        services.AddSingleton<ILocalLibraryFilterViewModelBuilder, LocalLibraryFilterViewModelBuilder>();
        services.AddSingleton<IOrganizationService, OrganizationService>();
        services.AddSingleton<IOrganizationStoreService, OrganizationStoreService>();
        services.AddSingleton<IPlayerModeService, PlayerModeService>();
        services.AddSingleton<IStoreService, StoreService>();
        services.AddSingleton<IUserService, UserService>();

        services.AddSingleton<IAdminAccountService, AdminAccountService>();
        services.AddSingleton<IAdminFeatureFlagsService, AdminFeatureFlagsService>();
        services.AddSingleton<IAdminKollectionSetService, AdminKollectionSetService>();
        services.AddSingleton<IAdminSolrelioSkinService, AdminSolrelioSkinService>();
        services.AddSingleton<IAdminReframeService, AdminReframeService>();
        services.AddSingleton<IAdminGamingKeyFeatureService, AdminGamingKeyFeatureService>();
        services.AddSingleton<IAdminGameFilterService, AdminGameFilterService>();
        services.AddSingleton<IAdminKaiService, AdminKaiService>();
        services.AddSingleton<IAdminKollectionListService, AdminKollectionListService>();
        services.AddSingleton<IAdminProductLinkService, AdminProductLinkService>();
        services.AddSingleton<IAdminProductBuildService, AdminProductBuildService>();
        services.AddSingleton<IAdminProductService, AdminProductService>();
        services.AddSingleton<IAdminService, AdminService>();
        services.AddSingleton<IAdminStoreService, AdminStoreService>();
        services.AddSingleton<IAdminSuggestedGameService, AdminSuggestedGameService>();
        services.AddSingleton<IFeaturedGameService, FeaturedGameService>();
        services.AddSingleton<IAdminGameService, AdminGameService>();
        services.AddSingleton<ISolrelioStatisticsService, SolrelioStatisticsService>();
        services.AddSingleton<IProspectiveProductsService, ProspectiveGamesService>();

        services.AddSingleton<IOrganizationAppThemeService, OrganizationAppThemeService>();
        services.AddSingleton<Zendavia.Services.Organizations.IHomeService, Zendavia.Services.Organizations.HomeService>();
        services.AddSingleton<IGeForceNOWGameService, GeForceNOWGameService>();
        services.AddSingleton<IProfileService, ProfileService>();
        services.AddSingleton<IZendaviaService, ZendaviaService>();
        services.AddSingleton<ISearchService, SearchService>();
        // The only transient registration: each resolution builds a new instance, but a singleton
        // that takes it in its constructor keeps the one it got for the app's lifetime.
        services.AddTransient<IProductUserTagService, ProductUserTagService>();

        return services;
    }
}
