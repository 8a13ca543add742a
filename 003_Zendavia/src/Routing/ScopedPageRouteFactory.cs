/*
 * Creates each routed page in its own DI scope. The page is resolved from that scope's provider,
 * and a PageBase takes the scope over through AdoptScope. Create disposes the scope and rethrows
 * if construction fails, so a failed resolve leaves no open scope.
 */
using Zendavia.Pages.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace Zendavia.Routing;

/// <summary>
/// Resolves routed pages from a fresh DI scope per navigation.
/// </summary>
public sealed class ScopedPageRouteFactory : RouteFactory
{
	private readonly Type _pageType;

	public ScopedPageRouteFactory(Type pageType)
	{
		_pageType = pageType;
	}

	/// <summary>
	/// When no provider is available, the page is built with its public parameterless constructor
	/// and gets no scope.
	/// </summary>
	public override Element GetOrCreate() => (Element)Activator.CreateInstance(_pageType)!;

	public override Element GetOrCreate(IServiceProvider services)
	{
		if (services is null)
			return GetOrCreate();

		var (page, scope) = Create(services, _pageType);
		if (page is PageBase pb)
			pb.AdoptScope(scope);
		return (Element)page;
	}

	public static (object Page, IServiceScope Scope) Create(IServiceProvider services, Type type)
	{
		var scope = services.CreateScope();
		try
		{
			return (ActivatorUtilities.GetServiceOrCreateInstance(scope.ServiceProvider, type), scope);
		}
		catch
		{
			scope.Dispose();
			throw;
		}
	}
}
