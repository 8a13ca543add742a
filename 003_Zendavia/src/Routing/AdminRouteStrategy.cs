/*
 * Supplies the admin role's routes: RegisterRoutes passes each page's class name and type to the
 * caller's callback, which does the actual registration. The list mixes pages that other roles
 * also register with admin-only pages such as AdminKollectionsPage.
 */
using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.Pages.Gamers;
using Zendavia.Shared.Enums;

namespace Zendavia.Routing
{
	public class AdminRouteStrategy : IRoleRouteStrategy
	{
		public Role Role => Role.Admin;

		public void RegisterRoutes(Action<string, Type> registerAction)
		{
			registerAction.Invoke(nameof(OfflinePage), typeof(OfflinePage));
			registerAction.Invoke(nameof(ProfilePage), typeof(ProfilePage));
			registerAction.Invoke(nameof(TransferPage), typeof(TransferPage));
			registerAction.Invoke(nameof(KollectionGamesPage), typeof(KollectionGamesPage));
			// The account menu's update check ends on BootstrapPage, which goes on to LoginPage.
			registerAction.Invoke(nameof(LoginPage), typeof(LoginPage));
			// The admin shell opens game details from its game lists.
			registerAction.Invoke(nameof(GameDetailsPage), typeof(GameDetailsPage));

			// Each route key comes from nameof. Renaming a page class therefore changes its route
			// string, and navigation that still uses the old literal string would no longer match.
			registerAction.Invoke(nameof(AdminKollectionGamesPage), typeof(AdminKollectionGamesPage));
			registerAction.Invoke(nameof(AdminKollectionsPage), typeof(AdminKollectionsPage));
			registerAction.Invoke(nameof(AdminKollectionSetPreviewPage), typeof(AdminKollectionSetPreviewPage));
			registerAction.Invoke(nameof(AdminSolrelioSkinPrioritiesPage), typeof(AdminSolrelioSkinPrioritiesPage));
			registerAction.Invoke(nameof(ProfilePinPage), typeof(ProfilePinPage));
		}
	}
}
