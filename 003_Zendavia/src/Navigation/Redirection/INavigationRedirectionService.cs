/*
 * Evaluates a navigation request to a non-null redirection result and accepts an optional
 * cancellation token.
 */
namespace Zendavia.Navigation.Redirection;

public interface INavigationRedirectionService
{
    ValueTask<NavigationRedirectionResult> EvaluateAsync(
        NavigationRedirectionRequest request,
        CancellationToken cancellationToken = default);
}
