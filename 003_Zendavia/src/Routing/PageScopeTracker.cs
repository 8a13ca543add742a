using Zendavia.Pages.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Routing;

/// <summary>
/// Holds the scopes created when routed pages are resolved and disposes them together.
/// </summary>
public sealed class PageScopeTracker : IDisposable
{
	/// <summary>
	/// A set, so tracking the same scope twice disposes it only once.
	/// </summary>
	private readonly HashSet<IServiceScope> _scopes = new();

	public void Track(IServiceScope scope) => _scopes.Add(scope);

	public void Untrack(IServiceScope scope) => _scopes.Remove(scope);

	public void Dispose()
	{
		// Disposes every scope still tracked; untracked scopes are left to their owners.
		foreach (var sc in _scopes)
			sc.Dispose();
		_scopes.Clear();
	}
}
