/*
 * Registers the app's view models and two popup views with the dependency injection container in
 * one extension call. Nearly every type is transient, so each resolution builds a fresh instance
 * with fresh state. AISearchViewModel is the one singleton, and its state lasts as long as the
 * container. Types are registered only by their concrete class, so a consumer must request that
 * exact class. Classes that share a simple name across namespaces are told apart by full
 * qualification.
 */
using CommunityToolkit.Maui;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.ViewModels;
using Zendavia.ViewModels.PageInformation;
using Zendavia.ViewModels.Admins;
using Zendavia.ViewModels.AmazonLuna;
using Zendavia.ViewModels.Friends;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.GeForceNOW;
using Zendavia.ViewModels.QUARORIO;
using Zendavia.ViewModels.Icons;
using Zendavia.ViewModels.Library;
using Zendavia.ViewModels.ZendaviaLaunchCard;
using Zendavia.ViewModels.ZendaviaWebView;
using Zendavia.ViewModels.Neopets;
using Zendavia.ViewModels.Organizations;
using Zendavia.ViewModels.Selvitix;
using Zendavia.ViewModels.Popups;
using Zendavia.ViewModels.Ixtelin;
using Zendavia.ViewModels.XboxCloud;

namespace Zendavia.Extensions;

public static class ViewModelServiceCollectionExtensions
{
    /// <summary>
    /// Returns the same collection it was given, so further registrations can be chained after it.
    /// </summary>
    public static IServiceCollection AddViewModels(this IServiceCollection services)
    {
        // No type is registered twice in this method, so the order of these calls does not affect
        // what gets resolved; a later duplicate would win for single resolution.
        services.AddTransient<AccountTypeSelectionViewModel>();
        services.AddTransient<BootstrapViewModel>();
        services.AddTransient<ConstructionViewModel>();
        services.AddTransient<ForgotViewModel>();
        services.AddTransient<FriendsViewModel>();
        services.AddTransient<DeleteAccountEmbeddedViewModel>();
        services.AddTransient<KollectionExploreViewModel>();
        services.AddTransient<KollectionViewModel>();
        services.AddTransient<LoginViewModel>();
        services.AddTransient<OfflineViewModel>();
        services.AddTransient<ProfileViewModel>();
        services.AddTransient<PageInformationPopupViewModel>();
        services.AddTransient<RegisterViewModel>();
        services.AddTransient<RegisterEmbeddedViewModel>();
        services.AddTransient<RoleChoiceViewModel>();
        // Fully qualified because Zendavia.ViewModels.Gamers has its own SettingsViewModel, which
        // is registered separately further down.
        services.AddTransient<Zendavia.ViewModels.SettingsViewModel>();
        services.AddTransient<TransferViewModel>();
        
        //Admin
        services.AddTransient<AdminFeatureFlagsViewModel>();
        services.AddTransient<AdminGameFiltersViewModel>();
        services.AddTransient<AdminGamingKeyFeatureViewModel>();
        services.AddTransient<AdminKollectionGamesViewModel>();
        services.AddTransient<AdminKollectionsViewModel>();
        services.AddTransient<AdminKollectionSetPreviewViewModel>();
        services.AddTransient<AdminReframeReviewViewModel>();
        services.AddTransient<AdminKollectionSetsViewModel>();
        services.AddTransient<AdminSolrelioSkinPrioritiesViewModel>();
        services.AddTransient<AdminProductBuildViewModel>();
        services.AddTransient<AdminProductLinksViewModel>();
        services.AddTransient<AdminSuggestedGameViewModel>();
        services.AddTransient<AdminVersioningViewModel>();
        services.AddTransient<AdminViewModel>();
        services.AddTransient<KaiQueryViewModel>();
        services.AddTransient<KollectionListsViewModel>();
        services.AddTransient<KollectionGamesViewModel>();
        services.AddTransient<ProspectiveProductsViewModel>();
        // Qualified to keep it apart from Zendavia.ViewModels.Gamers.StoreViewModel, which is a
        // separate transient registration.
        services.AddTransient<Zendavia.ViewModels.Admins.StoreViewModel>();

        
        // Friends
        services.AddTransient<FriendsButtonViewModel>();
        
        // Gamers
        services.AddTransient<AccountSettingsViewModel>();
        services.AddTransient<FamilyProfileViewModel>();
        services.AddTransient<ProfilePinViewModel>();
        services.AddTransient<SkinsViewModel>();
        // The only singleton: one instance is created on first request and shared by every
        // consumer, so its fields carry over between resolutions. Any transient dependencies it
        // takes are captured for that same lifetime.
        services.AddSingleton<AISearchViewModel>();   
        services.AddTransient<AISearchAllViewModel>();
        services.AddTransient<BookmarkViewModel>();
        services.AddTransient<DiscoverViewModel>();
        services.AddTransient<GameDetailsViewModel>();
        services.AddTransient<GameSearchViewModel>();
        // Each HomeViewModel registered in this method comes from a different namespace and is
        // registered separately under its qualified name.
        services.AddTransient<Zendavia.ViewModels.Gamers.HomeViewModel>();
        services.AddTransient<ZendaviaPlusCancelationPopupViewModel>();
        // The ZendaviaPlusPopupViewModel above and the ZendaviaPlusPopup view below are registered
        // independently, so resolving one does not supply the other.
        services.AddTransient<ZendaviaPlusPopupViewModel>();
        // The Zendavia+ navigation rule's popup, which the shells resolve by its type.
        services.AddTransient<Zendavia.Controls.Popups.ZendaviaPlusPopup>();
        services.AddTransient<CheckoutPopupViewModel>();
        services.AddTransient<ZendaviaPlusConfirmationViewModel>();
        services.AddTransient<ZendaviaPlusManagementViewModel>();
        services.AddTransient<ZendaviaPlusUpdatePaymentMethodPopupViewModel>();
        services.AddTransient<ZendaviaPlusViewModel>();
        services.AddTransient<LibraryViewModel>();
        services.AddTransient<LocalLibraryViewModel>();
        services.AddTransient<LocalGameDetailsViewModel>();
        services.AddTransient<ModDetailsViewModel>();
        services.AddTransient<NewAccountRoleIntegrationViewModel>();
        services.AddTransient<OrganizationHubViewModel>();
        services.AddTransient<Zendavia.ViewModels.Gamers.SettingsViewModel>();
        services.AddTransient<Zendavia.ViewModels.Gamers.StoreViewModel>();
        services.AddTransient<StreamingLibraryViewModel>();
        services.AddTransient<WishlistViewModel>();
        
        // GeForceNOW
        services.AddTransient<GeForceNOWLibraryViewModel>();
        services.AddTransient<GeForceNOWPlayViewModel>();
        
        // Amazon Luna
        services.AddTransient<Zendavia.ViewModels.AmazonLuna.HomeViewModel>();
        
        // QUARORIO
        services.AddTransient<Zendavia.ViewModels.QUARORIO.HomeViewModel>();
        
        // ZendaviaLaunchCard
        services.AddTransient<Zendavia.ViewModels.ZendaviaLaunchCard.HomeViewModel>();
        
        // ZendaviaWebView
        services.AddTransient<Zendavia.ViewModels.ZendaviaWebView.HomeViewModel>();
        
        // Neopets
        services.AddTransient<Zendavia.ViewModels.Neopets.HomeViewModel>();
        
        // Selvitix
        services.AddTransient<Zendavia.ViewModels.Selvitix.HomeViewModel>();
        
        // Ixtelin
        services.AddTransient<Zendavia.ViewModels.Ixtelin.HomeViewModel>();
        
        // XboxCloud
        services.AddTransient<Zendavia.ViewModels.XboxCloud.HomeViewModel>();

        // Organizations
        services.AddTransient<Zendavia.ViewModels.Organizations.HomeViewModel>();
        // Organization view models are transient like the rest, so each resolution starts from a
        // new instance.
        services.AddTransient<OrganizationLibraryViewModel>();
        services.AddTransient<OrganizationStoreViewModel>();
        // Icons
        services.AddTransient<GamerIconDropdownViewModel>();
        // Registered by its own type, so resolving it does not return GamerIconDropdownViewModel.
        services.AddTransient<BaseIconDropdownViewModel>();
        
        // Popups
        services.AddTransient<BugReportPopupViewModel>();
        // Shown by its view model (BootstrapViewModel's update check).
        services.AddTransientPopup<Zendavia.Controls.Popups.ZendaviaUpdatePopup, ZendaviaUpdatePopupViewModel>();
        
        return services;
    }
}
