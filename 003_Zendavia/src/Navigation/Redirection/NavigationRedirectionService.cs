/*
 * Runs the registered redirection rules in ascending Order and returns the first result any rule
 * produces. When every rule returns null, including when no rules are registered, navigation is
 * allowed.
 */
using Zendavia.Analytics;

namespace Zendavia.Navigation.Redirection;

/// <summary>
/// Provides navigation redirection service.
/// </summary>
public sealed class NavigationRedirectionService : INavigationRedirectionService
{
    private readonly INavigationRedirectionRule[] _rules;

    public NavigationRedirectionService(
        IEnumerable<INavigationRedirectionRule> rules
    ) {
        // Sorting once here fixes the evaluation order for every call; OrderBy is stable, so rules
        // sharing an Order keep their registration order.
        _rules = rules
                 .OrderBy(x => x.Order)
                 .ToArray();
    }

    public async ValueTask<NavigationRedirectionResult> 
        EvaluateAsync(
            NavigationRedirectionRequest request,
            CancellationToken cancellationToken = default
        )
    {
        foreach (var rule in _rules)
        {
             var redirectResult = await rule.EvaluateAsync(request, cancellationToken);

             if (redirectResult.HasValue)
             {
                 return redirectResult.GetValueOrDefault();
             }
        }

        return NavigationRedirectionResult.Allow();
    }
}
