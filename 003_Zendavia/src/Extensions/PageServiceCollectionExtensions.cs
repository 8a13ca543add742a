/*
 * Registers the app's page types with the dependency injection container, grouped by area: core,
 * admin, gamer, streaming platforms and organization. Each page here is transient, so every
 * resolution builds a fresh page and its constructor dependencies rather than reusing an earlier
 * one. The extension returns the same collection so it chains with the other registration calls
 * during startup.
 */
using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.Pages.Gamers;
using Zendavia.Pages.GeForceNOW;
using Zendavia.Pages.Organizations;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Extensions;

public static class PageServiceCollectionExtensions
{
    /// <summary>
    /// AddTransient appends a descriptor without checking for an existing one, so calling this
    /// twice registers each page twice; a single GetService call then returns the last registration
    /// while GetServices yields both.
    /// </summary>
    public static IServiceCollection AddPages(this IServiceCollection services)
    {
        // Core
        services.AddTransient<AccountTypeSelectionPage>();
        services.AddTransient<BootstrapPage>();
        services.AddTransient<ConstructionPage>();
        services.AddTransient<DeleteAccountPageEmbedded>();
        services.AddTransient<ForgotPage>();
        services.AddTransient<FriendsPage>();
        services.AddTransient<KollectionExplorePage>();
        services.AddTransient<KollectionPage>();
        services.AddTransient<LoginPage>();
        services.AddTransient<OfflinePage>();
        services.AddTransient<ProfilePage>();
        services.AddTransient<RegisterPage>();
        services.AddTransient<RegisterPageEmbedded>();
        services.AddTransient<RoleChoicePage>();
        services.AddTransient<TransferPage>();

        // Admin
        services.AddTransient<AdminFeatureFlagsPage>();
        services.AddTransient<AdminGameFiltersPage>();
        services.AddTransient<AdminGamingKeyFeaturePage>();
        services.AddTransient<AdminKollectionGamesPage>();
        services.AddTransient<AdminKollectionsPage>();
        services.AddTransient<AdminKollectionSetPreviewPage>();
        services.AddTransient<AdminKollectionSetsPage>();
        services.AddTransient<AdminSolrelioSkinPrioritiesPage>();
        services.AddTransient<AdminPage>();
        services.AddTransient<AdminReframeReviewPage>();
        services.AddTransient<AdminProductBuildPage>();
        services.AddTransient<AdminProductLinksPage>();
        services.AddTransient<AdminSuggestedGamePage>();
        services.AddTransient<AdminVersioningPage>();
        services.AddTransient<KaiQueryPage>();
        services.AddTransient<KollectionListsPage>();
        services.AddTransient<KollectionGamesPage>();
        services.AddTransient<ProspectiveProductsPage>();

        // Gamer
        services.AddTransient<AccountSettingsPage>();
        services.AddTransient<FamilyProfilePage>();
        services.AddTransient<ProfilePinPage>();
        services.AddTransient<AISearchPage>();
        services.AddTransient<AISearchAllPage>();
        services.AddTransient<BookmarkPage>();
        services.AddTransient<DiscoverPage>();
        services.AddTransient<GameDetailsPage>();
        services.AddTransient<GameSearchPage>();
        // This bare HomePage is resolved through the using directives above, which is why the
        // platform home pages below, which share the class name, are written with their
        // namespaces.
        services.AddTransient<HomePage>();
        services.AddTransient<HomePageEmbedded>();
        services.AddTransient<ZendaviaPlusConfirmationPage>();
        services.AddTransient<ZendaviaPlusManagementPage>();
        services.AddTransient<ZendaviaPlusPage>();
        services.AddTransient<LibraryPage>();
        services.AddTransient<StreamingLibraryPage>();
        services.AddTransient<LocalLibraryPage>();
        services.AddTransient<LocalGameDetailsPage>();
        services.AddTransient<ModDetailsPage>();
        services.AddTransient<NewAccountRoleIntegrationPage>();
        services.AddTransient<OrganizationHubPage>();
        services.AddTransient<SkinsPage>();

        // Platform — GeForce NOW
        services.AddTransient<GeForceNOWLibraryPage>();
        services.AddTransient<GeForceNOWPlayPage>();

        // Platform — Other
        services.AddTransient<Pages.AmazonLuna.HomePage>();
        services.AddTransient<Pages.QUARORIO.HomePage>();
        services.AddTransient<Pages.ZendaviaLaunchCard.HomePage>();
        services.AddTransient<Pages.ZendaviaWebView.HomePage>();
        services.AddTransient<Pages.Neopets.HomePage>();
        services.AddTransient<Pages.Selvitix.HomePage>();
        services.AddTransient<Pages.Ixtelin.HomePage>();
        services.AddTransient<Pages.XboxCloud.HomePage>();

        // Organization
        services.AddTransient<OrganizationHomePage>();
        services.AddTransient<OrganizationLibraryPage>();

        // Returning the collection lets startup code chain this call with other registration
        // extensions.
        return services;
    }
}
