/*
 * Navigation rule gating LocalGameDetails and ModDetails behind ZendaviaPlus. It cancels when the
 * session's ZendaviaPlusFlag is off, allows subscribers, and otherwise shows ZendaviaPlusPopup.
 */
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Environmental;
using Zendavia.StateManagement;

namespace Zendavia.Navigation.Redirection.Rules;

public sealed class ZendaviaPlusNavigationRedirectionRule(
    IUserSession userSession,
    BuildConfiguration buildConfiguration)
    : INavigationRedirectionRule
{
    public int Order => 100;

    public ValueTask<NavigationRedirectionResult?> EvaluateAsync(
        NavigationRedirectionRequest request,
        CancellationToken cancellationToken = default)
    {
        if (!RequiresZendaviaPlus(request.PageName))
        {
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);
        }

        // The flag is checked first, so with it off even a subscriber is cancelled and the popup
        // never appears.
        if (!userSession.ZendaviaPlusFlag)
        {
            return ValueTask.FromResult<NavigationRedirectionResult?>(
                NavigationRedirectionResult.Cancel());
        }

        return userSession.HasZendaviaPlus
            ? ValueTask.FromResult<NavigationRedirectionResult?>(
                NavigationRedirectionResult.Allow())
            : ValueTask.FromResult<NavigationRedirectionResult?>(
                NavigationRedirectionResult.ShowPopup(typeof(ZendaviaPlusPopup)));
    }

    private bool RequiresZendaviaPlus(NavigationPageName pageName)
    {
        // In debug builds no page requires the subscription, so the rule returns null for every
        // page.
        if (buildConfiguration.IsDebug)
        {
            return false;
        }

        return pageName switch
        {
            NavigationPageName.LocalGameDetails => true,
            NavigationPageName.ModDetails => true,
            _ => false
        };
    }
}
