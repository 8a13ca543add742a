/*
 * Sends a signed-in, non-admin user who has not chosen an account type to the account type choice
 * page. In every other case it returns null, which passes the decision to later rules.
 */
using Zendavia.Analytics;
using Zendavia.StateManagement;

namespace Zendavia.Navigation.Redirection.Rules;

/// <summary>
/// Provides the account type selection navigation redirection rule.
/// </summary>
public sealed class AccountTypeSelectionNavigationRedirectionRule 
    : INavigationRedirectionRule
{
    private readonly IUserSession _userSession;
    
    public AccountTypeSelectionNavigationRedirectionRule(
        IUserSession userSession
    ) {
        _userSession = userSession;
    }
    
    /// <summary>
    /// Rules with lower values run earlier in the service's sorted list.
    /// </summary>
    public int Order => 10;

    public ValueTask<NavigationRedirectionResult?> 
        EvaluateAsync(
            NavigationRedirectionRequest request,
            CancellationToken cancellationToken = default
        )
    {
        if (!_userSession.IsAuthenticated)
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);

        if (_userSession.CurrentRole is Shared.Enums.Role.Admin) 
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);
        
        if (_userSession.IsAccountTypeSelected)
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);
        
        // Without this check, a navigation to the choice page would itself be redirected to the
        // choice page.
        if (request.PageName is NavigationPageName.AccountTypeChoice)
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);
    
        // The redirect has no animation and default options: no args, duplicates not allowed, no
        // forced new instance and no pop.
        return ValueTask.FromResult<NavigationRedirectionResult?>(
            NavigationRedirectionResult.RedirectToPage(
                "AccountTypeSelectionPage", 
                NavigationPageName.AccountTypeChoice,
                false
            )
        );
    }
}
