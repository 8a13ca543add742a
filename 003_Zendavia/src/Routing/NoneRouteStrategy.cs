/*
 * Supplies the routes for Role.None: account entry pages such as login, registration and password
 * recovery, plus embedded register and delete-account pages.
 */
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Shared.Enums;

namespace Zendavia.Routing
{
	public class NoneRouteStrategy : IRoleRouteStrategy
	{
		public Role Role => Role.None;

		public void RegisterRoutes(Action<string, Type> registerAction)
		{
			registerAction.Invoke(nameof(DeleteAccountPageEmbedded), typeof(DeleteAccountPageEmbedded));
			registerAction.Invoke(nameof(ForgotPage), typeof(ForgotPage));
			registerAction.Invoke(nameof(LoginPage), typeof(LoginPage));
			registerAction.Invoke(nameof(RegisterPage), typeof(RegisterPage));
			registerAction.Invoke(nameof(RegisterPageEmbedded), typeof(RegisterPageEmbedded));
			// FamilyProfilePage and ProfilePinPage are also registered for gamers, so these routes
			// exist before and after a role is set.
			registerAction.Invoke(nameof(FamilyProfilePage), typeof(FamilyProfilePage));
			registerAction.Invoke(nameof(ProfilePinPage), typeof(ProfilePinPage));
		}
	}
}
