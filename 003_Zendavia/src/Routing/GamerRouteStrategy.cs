/*
 * Supplies the gamer role's routes through the caller's callback, keyed by each page's class name.
 * This is the largest route set: friends, library, search, Zendavia Plus, mods, skins and profile
 * pages.
 */
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Shared.Enums;

namespace Zendavia.Routing
{
	public class GamerRouteStrategy : IRoleRouteStrategy
	{
		public Role Role => Role.Gamer;

		public void RegisterRoutes(Action<string, Type> registerAction)
		{
			registerAction.Invoke(nameof(FriendsPage), typeof(FriendsPage));
			registerAction.Invoke(nameof(OfflinePage), typeof(OfflinePage));
			registerAction.Invoke(nameof(ProfilePage), typeof(ProfilePage));
			registerAction.Invoke(nameof(TransferPage), typeof(TransferPage));
			// LoginPage is registered by all three role strategies, so login stays reachable
			// whatever the role.
			registerAction.Invoke(nameof(LoginPage), typeof(LoginPage));

			//Gamers namespace routes
			registerAction.Invoke(nameof(AccountSettingsPage), typeof(AccountSettingsPage));
			registerAction.Invoke(nameof(AISearchAllPage), typeof(AISearchAllPage));
			registerAction.Invoke(nameof(BookmarkPage), typeof(BookmarkPage));
			registerAction.Invoke(nameof(DiscoverPage), typeof(DiscoverPage));
			// GameDetailsPage is also registered by the admin strategy, so both roles resolve this
			// route to the same page type.
			registerAction.Invoke(nameof(GameDetailsPage), typeof(GameDetailsPage));
			registerAction.Invoke(nameof(GameSearchPage), typeof(GameSearchPage));
			registerAction.Invoke(nameof(ZendaviaPlusConfirmationPage), typeof(ZendaviaPlusConfirmationPage));
			registerAction.Invoke(nameof(ZendaviaPlusManagementPage), typeof(ZendaviaPlusManagementPage));
			registerAction.Invoke(nameof(ZendaviaPlusPage), typeof(ZendaviaPlusPage));
			registerAction.Invoke(nameof(LocalLibraryPage), typeof(LocalLibraryPage));
			// LocalLibraryPage and LocalGameDetailsPage are separate routes from LibraryPage and
			// GameDetailsPage. Each needs its own registration.
			registerAction.Invoke(nameof(LocalGameDetailsPage), typeof(LocalGameDetailsPage));
			registerAction.Invoke(nameof(ModDetailsPage), typeof(ModDetailsPage));
			registerAction.Invoke(nameof(NewAccountRoleIntegrationPage), typeof(NewAccountRoleIntegrationPage));
			registerAction.Invoke(nameof(SkinsPage), typeof(SkinsPage));
			registerAction.Invoke(nameof(AISearchPage), typeof(AISearchPage));
			registerAction.Invoke(nameof(LibraryPage), typeof(LibraryPage));
			registerAction.Invoke(nameof(StreamingLibraryPage), typeof(StreamingLibraryPage));
			registerAction.Invoke(nameof(FamilyProfilePage), typeof(FamilyProfilePage));
			// ProfilePinPage appears in every role strategy, and FamilyProfilePage appears in both
			// this one and the Role.None one. Removing either from one strategy only affects that
			// role.
			registerAction.Invoke(nameof(ProfilePinPage), typeof(ProfilePinPage));
		}
	}
}
