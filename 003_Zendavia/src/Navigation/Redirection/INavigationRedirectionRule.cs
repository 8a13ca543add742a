/*
 * One redirection rule with an integer Order; its evaluation may return null, unlike the service's
 * non-null result.
 */
namespace Zendavia.Navigation.Redirection;

public interface INavigationRedirectionRule
{
    int Order { get; }

    ValueTask<NavigationRedirectionResult?> EvaluateAsync(
        NavigationRedirectionRequest request,
        CancellationToken cancellationToken = default);
}
